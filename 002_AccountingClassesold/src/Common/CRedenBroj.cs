using System;
using Accounting;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>Vid na dokument od numeracijata (tabelata TipNaDokument).</summary>
	public class CTipNaDokument
	{
		private int m_nalogEkstenzija = 0;

		public CTipNaDokument()
		{
		}

		internal CTipNaDokument(int nalogEkstenzija)
		{
			m_nalogEkstenzija = nalogEkstenzija;
		}

		public int NalogEkstenzija
		{
			get { return m_nalogEkstenzija; }
		}
	}

	/// <summary>Numeracijata na dokumentite: posledniot dodelen broj i vidot na dokumentot.</summary>
	public class CVratiRedenBroj
	{
		/// <summary>Posledniot dodelen broj na numeracijata vo Opis.</summary>
		public CSuccesfullNajde FindLastNumber(string numeracija)
		{
			return CSuccesfullNajde.Najdi("SELECT PosledenBroj FROM TipNaDokument WHERE Numeracija = @p0", numeracija);
		}

		/// <summary>Vidot na dokumentot; prazen ako numeracijata ja nema.</summary>
		public CTipNaDokument FindTipDokument(string numeracija)
		{
			object ekstenzija = CSQLKonekcija.Vrednost("SELECT NalogEkstenzija FROM TipNaDokument WHERE Numeracija = @p0", numeracija);
			return ekstenzija == null ? new CTipNaDokument() : new CTipNaDokument(Convert.ToInt32(ekstenzija));
		}
	}

	/// <summary>Arhivskiot broj: posledniot DocumentID dodelen na nekoj dokument.</summary>
	public class CVratiArhivskiBroj
	{
		public int FindLastDokumentID()
		{
			return Convert.ToInt32(CSQLKonekcija.Vrednost("SELECT MAX(PosledenDokumentID) FROM TipNaDokument"));
		}
	}

	/// <summary>Go zapisuva posledniot dodelen broj i DocumentID na numeracijata.</summary>
	public class CDodeliBroj
	{
		public void DodeliBroj(string numeracija, int lastNumber, int documentID)
		{
			CSQLKonekcija.Izvrsi("UPDATE TipNaDokument SET PosledenBroj = @p1, PosledenDokumentID = @p2 WHERE Numeracija = @p0", numeracija, lastNumber, documentID);
		}
	}

	/// <summary>Dali vo bazata postoi izlezna faktura so toj broj.</summary>
	public class CCheckIzleznaFaktura
	{
		public CSuccesfullNajde FindIzleznaFaktura(string broj)
		{
			return CSuccesfullNajde.Najdi("SELECT Broj FROM IzleznaFaktura WHERE Broj = @p0", broj.Trim());
		}
	}
}
