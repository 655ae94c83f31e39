/*
 * Product record, built either empty or from one row of the Izbor query, which joins Proizvod to
 * its unit and its tariff. The row constructor passes the same row to CEdmerka and CTarifa, so
 * their columns must be in it. When the join finds no unit or tariff, COALESCE gives an empty name
 * and a zero percent.
 */
using System;
using System.Data;

namespace evveVio.Common
{
	/// <summary>
	/// Proizvod: sifra, ime, edinecna merka, tarifa, prodazna cena i oznakite za platen danok i domasen proizvod.
	/// </summary>
	public class CProizvod
	{
		/// <summary>Proizvodite so imeto na edinecnata merka i tarifata; prasanjeto se dopolnuva so WHERE / ORDER BY.</summary>
		internal const string Izbor = "SELECT p.ProizvodSifra, p.ProizvodIme, p.Edmerka, COALESCE(e.EdmerkaIme, '') AS EdmerkaIme, "
			+ "p.Tarifa, COALESCE(t.TarifaIme, '') AS TarifaIme, COALESCE(t.Procent, 0.0) AS Procent, p.ProdaznaCena, p.PlatenDanok, p.DomasenProizvod "
			+ "FROM Proizvod p LEFT JOIN Tarifa t ON t.Tarifa = p.Tarifa LEFT JOIN EdMerka e ON e.Edmerka = p.Edmerka";

		private string m_proizvodSifra = string.Empty;
		private string m_proizvodIme = string.Empty;
		/// <summary>
		/// The defaults are empty unit and tariff objects, not null, so code can read
		/// Edmerka.Edmerka or Tarifa.Procent on an empty product.
		/// </summary>
		private CEdmerka m_edmerka = new CEdmerka();
		private CTarifa m_tarifa = new CTarifa();
		private float m_prodaznaCena = 0f;
		private bool m_platenDanok = false;
		private bool m_domasenProizvod = false;

		public CProizvod()
		{
		}

		/// <summary>Od red na prasanjeto Izbor.</summary>
		public CProizvod(DataRow red)
		{
			m_proizvodSifra = red["ProizvodSifra"].ToString();
			m_proizvodIme = red["ProizvodIme"].ToString();
			m_edmerka = new CEdmerka(red);
			m_tarifa = new CTarifa(red);
			// ProdaznaCena must hold a value, because Convert.ToSingle cannot convert DBNull and
			// the query does not coalesce this column.
			m_prodaznaCena = Convert.ToSingle(red["ProdaznaCena"]);
			// Only the exact text "D" sets a flag; any other value, NULL included, gives false.
			m_platenDanok = red["PlatenDanok"].ToString() == "D";
			m_domasenProizvod = red["DomasenProizvod"].ToString() == "D";
		}

		public string ProizvodSifra
		{
			get { return m_proizvodSifra; }
			set { m_proizvodSifra = value; }
		}

		public string ProizvodIme
		{
			get { return m_proizvodIme; }
			set { m_proizvodIme = value; }
		}

		public CEdmerka Edmerka
		{
			get { return m_edmerka; }
			set { m_edmerka = value; }
		}

		public CTarifa Tarifa
		{
			get { return m_tarifa; }
		}

		public float ProdaznaCena
		{
			get { return m_prodaznaCena; }
		}

		public bool PlatenDanok
		{
			get { return m_platenDanok; }
		}

		public bool DomasenProizvod
		{
			get { return m_domasenProizvod; }
			set { m_domasenProizvod = value; }
		}
	}
}
