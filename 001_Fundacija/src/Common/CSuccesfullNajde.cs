using System;
using System.Data.Common;
using evveVio.SQLConnection;

namespace Accounting
{
	/// <summary>
	/// Odgovor na prebaruvanje vo bazata: dali bazata odgovori (Successful), dali e najdeno (Najde) i sto (Opis).
	/// </summary>
	public class CSuccesfullNajde
	{
		private bool m_successful;
		private bool m_najde;
		private string m_opis;

		private CSuccesfullNajde(bool successful, bool najde, string opis)
		{
			m_successful = successful;
			m_najde = najde;
			m_opis = opis;
		}

		/// <summary>Prvata vrednost od prasanjeto (parametri @p0, @p1, ...) e Opis; greska vo bazata dava Successful = false.</summary>
		public static CSuccesfullNajde Najdi(string sql, params object[] parametri)
		{
			object vrednost;
			try
			{
				vrednost = CSQLKonekcija.Vrednost(sql, parametri);
			}
			catch (DbException)
			{
				return new CSuccesfullNajde(false, false, string.Empty);
			}
			if (vrednost == null || vrednost == DBNull.Value)
				return new CSuccesfullNajde(true, false, string.Empty);
			return new CSuccesfullNajde(true, true, vrednost.ToString());
		}

		public bool Successful
		{
			get { return m_successful; }
		}

		public bool Najde
		{
			get { return m_najde; }
		}

		public string Opis
		{
			get { return m_opis; }
		}
	}
}
