using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	public class CVratiProizvod
	{
		/// <summary>Proizvodot so sifrata (prazninite okolu nea ne se brojat); prazen proizvod (ProizvodSifra "") ako go nema.</summary>
		public CProizvod FindProizvod(string sifra)
		{
			DataTable tabela = CSQLKonekcija.Procitaj(CProizvod.Izbor + " WHERE trim(p.ProizvodSifra) = trim(@p0)", sifra);
			if (tabela.Rows.Count == 0)
				return new CProizvod();
			return new CProizvod(tabela.Rows[0]);
		}
	}
}
