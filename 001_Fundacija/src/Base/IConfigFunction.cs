using System;
using evveVio.SQLConnection;

namespace evveVio.Base
{
	public interface IConfigObject
	{
		string Vrednost { get; }
		object ObjectVrednost { get; }
	}

	public interface IConfigFunction
	{
		IConfigObject GetConfig(string key);
	}

	/// <summary>
	/// Red od tabelata Konfiguracija: Vrednost e tekstot, ObjectVrednost vrednosta (int za brojkite).
	/// </summary>
	public class CConfigObject : IConfigObject
	{
		private string m_vrednost;

		public CConfigObject(string vrednost)
		{
			m_vrednost = vrednost;
		}

		public string Vrednost
		{
			get { return m_vrednost; }
		}

		public object ObjectVrednost
		{
			get
			{
				int broj;
				if (int.TryParse(m_vrednost, out broj)) return broj;
				return m_vrednost;
			}
		}
	}

	/// <summary>
	/// Konfiguracijata na programata od bazata; null za kluc koj go nema.
	/// </summary>
	public class CConfigFunction : IConfigFunction
	{
		public IConfigObject GetConfig(string key)
		{
			object vrednost = CSQLKonekcija.Vrednost("SELECT Vrednost FROM Konfiguracija WHERE Kluc = @p0", key);
			if (vrednost == null || vrednost == DBNull.Value) return null;
			return new CConfigObject(vrednost.ToString());
		}
	}
}
