/*
 * Loads the payment methods from the Placanje table as code and name pairs, ordered by code, so
 * callers can list them or look one up by code.
 */
using System.Collections;
using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>Nacin na placanje: sifra i ime.</summary>
	public class CPlacanje
	{
		private string m_placanje = string.Empty;
		private string m_placanjeIme = string.Empty;

		public CPlacanje()
		{
		}

		public CPlacanje(DataRow red)
		{
			m_placanje = red["Placanje"].ToString();
			m_placanjeIme = red["PlacanjeIme"].ToString();
		}

		public string Placanje
		{
			get { return m_placanje; }
		}

		public string PlacanjeIme
		{
			get { return m_placanjeIme; }
		}
	}

	/// <summary>Nacinite na placanje od bazata.</summary>
	public class CColPlacanje : IEnumerable
	{
		private ArrayList m_placanja = new ArrayList();

		public void Initialize()
		{
			// Initialize replaces the list rather than appending to it, so calling it again
			// reloads the data; before the first call the collection is empty.
			m_placanja = new ArrayList();
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT Placanje, PlacanjeIme FROM Placanje ORDER BY Placanje").Rows)
				m_placanja.Add(new CPlacanje(red));
		}

		/// <summary>Nacinot na placanje so sifrata; prazen ako go nema.</summary>
		public CPlacanje FindPlacanje(string placanje)
		{
			// Only the argument is trimmed; stored codes are compared exactly as they were read.
			foreach (CPlacanje p in m_placanja)
				if (p.Placanje == placanje.Trim())
					return p;
			// A miss returns a new CPlacanje whose code and name are "", never null.
			return new CPlacanje();
		}

		public IEnumerator GetEnumerator()
		{
			return m_placanja.GetEnumerator();
		}
	}
}
