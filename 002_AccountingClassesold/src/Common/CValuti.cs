/*
 * Reads currencies from the Valuta table into CValuti objects. CColValuti.Initialize loads every
 * row, ordered by code, for enumeration. CVratiValuta returns one currency, either the active one
 * or one found by code, through a shared query helper.
 */
using System;
using System.Collections;
using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>Valuta: oznaka, ime i kurs vo domasnata valuta.</summary>
	public class CValuti
	{
		private string m_valuta;
		private string m_valutaIme;
		private float m_kurs;

		public CValuti(DataRow red)
		{
			m_valuta = red["Valuta"].ToString();
			m_valutaIme = red["ValutaIme"].ToString();
			// Convert.ToSingle throws InvalidCastException when Kurs is DBNull, whereas null text
			// columns just become empty strings.
			m_kurs = Convert.ToSingle(red["Kurs"]);
		}

		public string Valuta
		{
			get { return m_valuta; }
		}

		public string ValutaIme
		{
			get { return m_valutaIme; }
		}

		public float Kurs
		{
			get { return m_kurs; }
		}
	}

	/// <summary>Valutite od bazata.</summary>
	public class CColValuti : IEnumerable
	{
		private ArrayList m_valuti = new ArrayList();

		public void Initialize()
		{
			// Starting a fresh list lets a repeated call reload the currencies instead of
			// appending duplicates.
			m_valuti = new ArrayList();
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT * FROM Valuta ORDER BY Valuta").Rows)
				m_valuti.Add(new CValuti(red));
		}

		public IEnumerator GetEnumerator()
		{
			return m_valuti.GetEnumerator();
		}
	}

	public class CVratiValuta
	{
		/// <summary>Aktivnata valuta (Aktivna = 'D'); null ako ja nema.</summary>
		public CValuti FindAktivnaValuta()
		{
			return Najdi("SELECT * FROM Valuta WHERE Aktivna = 'D'");
		}

		/// <summary>Valutata so oznakata; null ako ja nema.</summary>
		public CValuti FindValuta(string valuta)
		{
			return Najdi("SELECT * FROM Valuta WHERE Valuta = @p0", valuta.Trim());
		}

		private CValuti Najdi(string sql, params object[] parametri)
		{
			DataTable valuti = CSQLKonekcija.Procitaj(sql, parametri);
			// Only the first row counts, so with several active currencies the database order
			// decides which one comes back.
			return valuti.Rows.Count == 0 ? null : new CValuti(valuti.Rows[0]);
		}
	}
}
