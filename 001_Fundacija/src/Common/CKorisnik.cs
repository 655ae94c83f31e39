/*
 * Holds the company data from one Korisnik row. The DataRow constructor copies seven columns as
 * text, and the properties only read them back. An instance built with the parameterless
 * constructor has empty strings in every field, not null.
 */
using System.Data;

namespace evveVio.Common
{
	/// <summary>
	/// Firmata sto ja koristi programata (tabelata Korisnik).
	/// </summary>
	public class CKorisnik
	{
		private string m_ime = string.Empty;
		private string m_adresa = string.Empty;
		private string m_mesto = string.Empty;
		private string m_telefon = string.Empty;
		private string m_telefax = string.Empty;
		private string m_email = string.Empty;
		private string m_danocenBroj = string.Empty;

		public CKorisnik()
		{
		}

		/// <summary>
		/// Each value goes through ToString, so a DBNull column becomes an empty string; a column
		/// missing from the row throws.
		/// </summary>
		public CKorisnik(DataRow red)
		{
			m_ime = red["Ime"].ToString();
			m_adresa = red["Adresa"].ToString();
			m_mesto = red["Mesto"].ToString();
			m_telefon = red["Telefon"].ToString();
			m_telefax = red["Telefax"].ToString();
			m_email = red["email"].ToString();
			m_danocenBroj = red["DanocenBroj"].ToString();
		}

		public string Ime
		{
			get { return m_ime; }
		}

		public string Adresa
		{
			get { return m_adresa; }
		}

		public string Mesto
		{
			get { return m_mesto; }
		}

		public string Telefon
		{
			get { return m_telefon; }
		}

		public string Telefax
		{
			get { return m_telefax; }
		}

		public string email
		{
			get { return m_email; }
		}

		public string DanocenBroj
		{
			get { return m_danocenBroj; }
		}
	}
}
