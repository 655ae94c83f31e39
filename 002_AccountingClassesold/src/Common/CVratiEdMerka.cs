using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	public class CVratiEdMerka
	{
		/// <summary>Aktivnata edinecna merka (ja predlaga za nova stavka); prazna merka (Edmerka "") ako nema.</summary>
		public CEdmerka FindAktivnaEdMerka()
		{
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT Edmerka, EdmerkaIme FROM EdMerka WHERE Aktivna = 'D'").Rows)
				return new CEdmerka(red);
			return new CEdmerka();
		}

		/// <summary>Merkata so sifrata, bez razlika na golemi i mali bukvi (poleto gi pretvora vo golemi); prazna merka (Edmerka "") ako ja nema.</summary>
		public CEdmerka FindEdMerka(string merka)
		{
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT Edmerka, EdmerkaIme FROM EdMerka").Rows)
				if (red["Edmerka"].ToString().Trim().ToUpper() == merka.Trim().ToUpper())
					return new CEdmerka(red);
			return new CEdmerka();
		}
	}
}
