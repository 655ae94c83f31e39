using System.Data;

namespace evveVio.Common
{
	/// <summary>
	/// Edinecna merka: sifra i ime.
	/// </summary>
	public class CEdmerka
	{
		private string m_edmerka = string.Empty;
		private string m_edmerkaIme = string.Empty;

		public CEdmerka()
		{
		}

		/// <summary>Od red so kolonite Edmerka i EdmerkaIme.</summary>
		public CEdmerka(DataRow red)
		{
			m_edmerka = red["Edmerka"].ToString();
			m_edmerkaIme = red["EdmerkaIme"].ToString();
		}

		public string Edmerka
		{
			get { return m_edmerka; }
			set { m_edmerka = value; }
		}

		public string EdmerkaIme
		{
			get { return m_edmerkaIme; }
			set { m_edmerkaIme = value; }
		}
	}
}
