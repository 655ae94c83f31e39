using System.Collections;
using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>
	/// Tarifite od bazata (Initialize), za listata za izbor i za baranje po sifra.
	/// </summary>
	public class CColTarifa : IEnumerable
	{
		private ArrayList m_tarifi = new ArrayList();

		public void Initialize()
		{
			m_tarifi = new ArrayList();
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT Tarifa, TarifaIme, Procent FROM Tarifa ORDER BY Tarifa").Rows)
				m_tarifi.Add(new CTarifa(red));
		}

		/// <summary>Tarifata so sifrata; null ako ja nema.</summary>
		public CTarifa FindTarifa(string tarifa)
		{
			foreach (CTarifa ta in m_tarifi)
				if (ta.Tarifa.Trim() == tarifa.Trim())
					return ta;
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return m_tarifi.GetEnumerator();
		}
	}
}
