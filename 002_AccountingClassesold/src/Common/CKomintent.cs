using System;
using System.Collections;
using System.Data;
using Accounting;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>Komintent (kupuvac, posrednik): sifra i ime.</summary>
	public class CKomintent
	{
		private string m_sifra = string.Empty;
		private string m_ime = string.Empty;

		public CKomintent()
		{
		}

		public CKomintent(DataRow red)
		{
			m_sifra = red["Sifra"].ToString();
			m_ime = red["Ime"].ToString();
		}

		public string Sifra
		{
			get { return m_sifra; }
		}

		public string Ime
		{
			get { return m_ime; }
		}
	}

	/// <summary>Komintentite od bazata (Initialize); prebaruvanjata po sifra i po ime ja stesnuvaat kolekcijata.</summary>
	public class CColKomintent : IEnumerable
	{
		private ArrayList m_komintenti = new ArrayList();

		public void Initialize()
		{
			m_komintenti = new ArrayList();
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT Sifra, Ime FROM Komintent ORDER BY Sifra").Rows)
				m_komintenti.Add(new CKomintent(red));
		}

		/// <summary>Gi ostava komintentite cija sifra pocnuva so znacite; dali ostana nekoj.</summary>
		public bool FindKomintentPoSifa(string sifra)
		{
			ArrayList najdeni = new ArrayList();
			foreach (CKomintent komintent in m_komintenti)
				if (komintent.Sifra.StartsWith(sifra.Trim(), StringComparison.OrdinalIgnoreCase))
					najdeni.Add(komintent);
			m_komintenti = najdeni;
			return najdeni.Count != 0;
		}

		/// <summary>Gi ostava komintentite cie ime gi sodrzi znacite.</summary>
		public void FindKomintentPoIme(string znaci)
		{
			ArrayList najdeni = new ArrayList();
			foreach (CKomintent komintent in m_komintenti)
				if (komintent.Ime.ToUpper().Contains(znaci.Trim().ToUpper()))
					najdeni.Add(komintent);
			m_komintenti = najdeni;
		}

		/// <summary>Komintentot so sifrata; prazen komintent ako go nema.</summary>
		public CKomintent FindKomintent(string sifra)
		{
			foreach (CKomintent komintent in m_komintenti)
				if (komintent.Sifra == sifra.Trim())
					return komintent;
			return new CKomintent();
		}

		public IEnumerator GetEnumerator()
		{
			return m_komintenti.GetEnumerator();
		}
	}

	public class CVratiFirma
	{
		/// <summary>Imeto na komintentot so sifrata vo Opis.</summary>
		public CSuccesfullNajde FindFirma(string sifra)
		{
			return CSuccesfullNajde.Najdi("SELECT Ime FROM Komintent WHERE Sifra = @p0", sifra.Trim());
		}
	}
}
