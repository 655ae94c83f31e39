/*
 * Bank account record copied as text from a ZiroSmetka row. The empty constructor gives blank
 * fields, and CColZiroSmetka returns such an object when no account matches.
 */
using System.Data;

namespace evveVio.Common
{
	/// <summary>
	/// Ziro smetka na firmata: broj, deponentna banka i dali e aktivnata.
	/// </summary>
	public class CZiroSmetka
	{
		private string m_ziroSmetkaID = string.Empty;
		private string m_ziroSmetka = string.Empty;
		private string m_deponentnaBanka = string.Empty;
		/// <summary>
		/// Aktivna stays raw text, and FindAktivnaZiroSmetka matches it by exact string comparison.
		/// </summary>
		private string m_aktivna = string.Empty;

		public CZiroSmetka()
		{
		}

		public CZiroSmetka(DataRow red)
		{
			m_ziroSmetkaID = red["ZiroSmetkaID"].ToString();
			m_ziroSmetka = red["ZiroSmetka"].ToString();
			m_deponentnaBanka = red["DeponentnaBanka"].ToString();
			m_aktivna = red["Aktivna"].ToString();
		}

		public string ZiroSmetkaID
		{
			get { return m_ziroSmetkaID; }
		}

		public string ZiroSmetka
		{
			get { return m_ziroSmetka; }
		}

		public string DeponentnaBanka
		{
			get { return m_deponentnaBanka; }
		}

		public string Aktivna
		{
			get { return m_aktivna; }
		}
	}
}
