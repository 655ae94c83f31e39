using System;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>Go zapisuva fiskalniot status na fakturata ("Fiskalizirana", "Stornirana") so datumot.</summary>
	public class CFiskalenStatusNAFaktura
	{
		public void ChangeFiscalStatusFaktura(DateTime datum, int fakturaID, string status)
		{
			CSQLKonekcija.Izvrsi("INSERT OR REPLACE INTO FiskalenStatus VALUES (@p0, @p1, @p2)", fakturaID, datum.ToString("yyyy-MM-dd HH:mm:ss"), status);
		}
	}
}

namespace evveVio
{
	/// <summary>Fiskalniot status na fakturata; prazen ako ne e fiskalizirana.</summary>
	public class CVratiFiscalStatusFaktura
	{
		public string VratiFiskalenStatusFaktura(int documentID)
		{
			object status = SQLConnection.CSQLKonekcija.Vrednost("SELECT Status FROM FiskalenStatus WHERE DocumentID = @p0", documentID);
			return status == null ? "" : status.ToString();
		}
	}
}
