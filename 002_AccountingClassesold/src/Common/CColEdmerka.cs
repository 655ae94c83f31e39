using System.Collections;
using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>
	/// Edinecnite merki od bazata (Initialize), za listata za izbor.
	/// </summary>
	public class CColEdmerka : IEnumerable
	{
		private ArrayList m_merki = new ArrayList();

		public void Initialize()
		{
			m_merki = new ArrayList();
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT Edmerka, EdmerkaIme FROM EdMerka ORDER BY Edmerka").Rows)
				m_merki.Add(new CEdmerka(red));
		}

		public IEnumerator GetEnumerator()
		{
			return m_merki.GetEnumerator();
		}
	}
}
