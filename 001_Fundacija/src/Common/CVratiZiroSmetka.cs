/*
 * Reads every ZiroSmetka row, ordered by ZiroSmetkaID, into a new ArrayList of CZiroSmetka; an
 * empty table gives an empty list.
 */
using System.Collections;
using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	public class CVratiZiroSmetka
	{
		/// <summary>Site ziro smetki (CZiroSmetka) po redosled na ZiroSmetkaID.</summary>
		public ArrayList FindAllZiroSmetki()
		{
			ArrayList smetki = new ArrayList();
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT * FROM ZiroSmetka ORDER BY ZiroSmetkaID").Rows)
				smetki.Add(new CZiroSmetka(red));
			return smetki;
		}
	}
}
