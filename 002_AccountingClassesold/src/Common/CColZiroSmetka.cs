using System.Collections;
using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>Ziro smetkite na firmata.</summary>
	public class CColZiroSmetka
	{
		private ArrayList m_smetki = new ArrayList();

		public void Initialize()
		{
			m_smetki = new CVratiZiroSmetka().FindAllZiroSmetki();
		}

		/// <summary>Prvata smetka so oznakata Aktivna; prazna smetka ako ja nema.</summary>
		public CZiroSmetka FindAktivnaZiroSmetka(string aktivna)
		{
			foreach (CZiroSmetka smetka in m_smetki)
				if (smetka.Aktivna == aktivna)
					return smetka;
			return new CZiroSmetka();
		}
	}

	public class CCheckZiroSmetka
	{
		/// <summary>Smetkata so ZiroSmetkaID; null ako ja nema.</summary>
		public CZiroSmetka FindZiroSmetka(string ziroSmetkaID)
		{
			DataTable smetki = CSQLKonekcija.Procitaj("SELECT * FROM ZiroSmetka WHERE ZiroSmetkaID = @p0", ziroSmetkaID.Trim());
			return smetki.Rows.Count == 0 ? null : new CZiroSmetka(smetki.Rows[0]);
		}
	}
}
