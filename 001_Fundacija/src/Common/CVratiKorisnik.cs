using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	public class CVratiKorisnik
	{
		/// <summary>Firmata od tabelata Korisnik; null ako ja nema.</summary>
		public CKorisnik FindKorisnik()
		{
			DataTable tabela = CSQLKonekcija.Procitaj("SELECT * FROM Korisnik");
			if (tabela.Rows.Count == 0)
				return null;
			return new CKorisnik(tabela.Rows[0]);
		}
	}
}
