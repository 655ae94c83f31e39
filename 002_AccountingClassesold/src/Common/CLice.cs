using System;
using System.Collections;
using System.Data;
using Accounting;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>Lice za rabota (fakturant): sifra i ime.</summary>
	public class CLice
	{
		/// <summary>
		/// Both fields start empty, so a lice built with the parameterless constructor has an empty
		/// code and name rather than null.
		/// </summary>
		private string m_lice = string.Empty;
		private string m_liceIme = string.Empty;

		public CLice()
		{
		}

		/// <summary>
		/// The row must have Lice and LiceIme columns, or the indexer throws.
		/// </summary>
		public CLice(DataRow red)
		{
			m_lice = red["Lice"].ToString();
			m_liceIme = red["LiceIme"].ToString();
		}

		public string Lice
		{
			get { return m_lice; }
		}

		public string LiceIme
		{
			get { return m_liceIme; }
		}
	}

	/// <summary>Licata od bazata (Initialize); prebaruvanjeto po ime gi ostava onie cie ime gi sodrzi znacite, po sifra onie cija sifra pocnuva so niv.</summary>
	public class CColLice : IEnumerable
	{
		private ArrayList m_lica = new ArrayList();

		public void Initialize()
		{
			m_lica = new ArrayList();
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT Lice, LiceIme FROM Lice ORDER BY Lice").Rows)
				m_lica.Add(new CLice(red));
		}

		/// <summary>
		/// The search reloads from the database first, so it always starts from all lica, not from
		/// an earlier result. Matching ignores case, and an empty ime keeps everyone.
		/// </summary>
		public void FindLicePoIme(string ime)
		{
			Initialize();
			ArrayList najdeni = new ArrayList();
			foreach (CLice lice in m_lica)
				if (lice.LiceIme.ToUpper().Contains(ime.Trim().ToUpper()))
					najdeni.Add(lice);
			m_lica = najdeni;
		}

		/// <summary>
		/// An empty sifra keeps everyone, because every code starts with "".
		/// </summary>
		public void FindLicePoSifra(string sifra)
		{
			Initialize();
			ArrayList najdeni = new ArrayList();
			foreach (CLice lice in m_lica)
				if (lice.Lice.StartsWith(sifra.Trim(), StringComparison.OrdinalIgnoreCase))
					najdeni.Add(lice);
			m_lica = najdeni;
		}

		/// <summary>Liceto so sifrata; prazno lice ako go nema.</summary>
		public CLice FindLice(string lice)
		{
			// Only the argument is trimmed. The match is exact and case-sensitive, so a stored
			// code with spaces never matches.
			foreach (CLice l in m_lica)
				if (l.Lice == lice.Trim())
					return l;
			return new CLice();
		}

		public IEnumerator GetEnumerator()
		{
			return m_lica.GetEnumerator();
		}
	}

	public class CCheckLice
	{
		/// <summary>Imeto na liceto so sifrata vo Opis.</summary>
		public CSuccesfullNajde FindLice(string sifra)
		{
			return CSuccesfullNajde.Najdi("SELECT LiceIme FROM Lice WHERE Lice = @p0", sifra.Trim());
		}
	}

	public class CVratiLice
	{
		/// <summary>Aktivnoto lice (Aktivno = 'D'); null ako go nema.</summary>
		public CLice FindAktivnoLice()
		{
			DataTable lica = CSQLKonekcija.Procitaj("SELECT Lice, LiceIme FROM Lice WHERE Aktivno = 'D'");
			// If several lica are active, this returns whichever row comes first. The query sets
			// no order.
			return lica.Rows.Count == 0 ? null : new CLice(lica.Rows[0]);
		}
	}
}
