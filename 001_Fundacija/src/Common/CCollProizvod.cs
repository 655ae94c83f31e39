using System;
using System.Collections;
using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>
	/// Proizvodite od bazata (Initialize); prebaruvanjata po sifra i po ime ja stesnuvaat kolekcijata,
	/// a FindProizvod go naoga sekoj proizvod od bazata.
	/// </summary>
	public class CCollProizvod : IEnumerable
	{
		private ArrayList m_proizvodi = new ArrayList();
		private ArrayList m_site = new ArrayList();

		public void Initialize()
		{
			m_proizvodi = new ArrayList();
			foreach (DataRow red in CSQLKonekcija.Procitaj(CProizvod.Izbor + " ORDER BY p.ProizvodSifra").Rows)
				m_proizvodi.Add(new CProizvod(red));
			m_site = m_proizvodi;
		}

		/// <summary>Gi ostava proizvodite cija sifra pocnuva so znacite; dali ostana nekoj.</summary>
		public bool FindProizvodPoSifra(string znaci)
		{
			ArrayList najdeni = new ArrayList();
			foreach (CProizvod proizvod in m_proizvodi)
				if (proizvod.ProizvodSifra.Trim().StartsWith(znaci.Trim(), StringComparison.OrdinalIgnoreCase))
					najdeni.Add(proizvod);
			m_proizvodi = najdeni;
			return najdeni.Count != 0;
		}

		/// <summary>Gi ostava proizvodite cie ime gi sodrzi znacite.</summary>
		public void FindProizvodPoIme(string znaci)
		{
			ArrayList najdeni = new ArrayList();
			foreach (CProizvod proizvod in m_proizvodi)
				if (proizvod.ProizvodIme.ToUpper().Contains(znaci.Trim().ToUpper()))
					najdeni.Add(proizvod);
			m_proizvodi = najdeni;
		}

		/// <summary>Proizvodot so sifrata; prazen proizvod (ProizvodSifra "") ako go nema.</summary>
		public CProizvod FindProizvod(string sifra)
		{
			foreach (CProizvod proizvod in m_site)
				if (proizvod.ProizvodSifra.Trim() == sifra.Trim())
					return proizvod;
			return new CProizvod();
		}

		public IEnumerator GetEnumerator()
		{
			return m_proizvodi.GetEnumerator();
		}
	}
}
