/*
 * Outgoing invoice model and its loader. CIzleznaFaktura holds the header fields and an ArrayList
 * of CStavka lines. PresmetajJaFakturata sums the lines into fields that the read-only total
 * properties return, so those totals stay zero or stale until it is called again after any change.
 * Save writes the header with INSERT OR REPLACE, deletes the stored lines and inserts the current
 * ones. CCollIzlezniFakturi loads every header, finds one by number and reads a document's lines
 * separately, since the DataRow constructor leaves Stavki empty.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	/// <summary>
	/// Izlezna faktura: zaglavjeto, stavkite (CStavka) i presmetkata na iznosite.
	/// Transportot i manipulativnite troskovi se so DDV od 18%; vnesenata suma so ili bez DDV ja dava drugata.
	/// </summary>
	public class CIzleznaFaktura
	{
		/// <summary>
		/// VAT rate for transport and handling costs, fixed at 18% and independent of the line
		/// tariffs: setting 118 with VAT stores 118 / 1.18 = 100 without VAT.
		/// </summary>
		private const float DDVTrosoci = 18f;
		/// <summary>
		/// Dates are stored as text in this format, and the DataRow constructor parses them with
		/// the same format, so both sides must change together.
		/// </summary>
		private const string FormatDatum = "yyyy-MM-dd";

		#region Polinja
		private int m_documentID;
		private string m_broj;
		private int m_tipNaIzleznaFaktura;
		private string m_ispratnicaBroj;
		private float m_nalog;
		private string m_firmaSifra;
		private string m_firmaIme;
		private string m_posrednik;
		private string m_posrednikIme;
		private string m_ziroSmetkaID;
		private string m_ziroSmetkaIme;
		private string m_deponentnaBanka;
		private DateTime m_datum;
		private DateTime m_datumNaDDO;
		private int m_rokNaPlacanje;
		private string m_placanje;
		private float m_rabatProcent;
		private string m_komentar;
		private float m_manipulativniTrosociSoDDV;
		private float m_manipulativniTrosociBezDDV;
		private float m_transportSoDDV;
		private float m_transportBezDDV;
		private string m_fakturantID;
		private string m_fakturantIme;
		private string m_stokataJaPrimil;
		private string m_direktor;
		private string m_valuta;
		private float m_kurs;
		private int m_paleti;
		private int m_paketi;
		private float m_brutoKG;
		private float m_netoKG;
		private ArrayList m_stavki;

		/// <summary>
		/// Totals filled only by PresmetajJaFakturata; they are divided by the exchange rate when
		/// the currency is not the domestic one.
		/// </summary>
		private float m_vkupno;
		private float m_ddv;
		private float m_ddvTransport;
		private float m_ddvManTrosok;
		private float m_iznos;
		#endregion

		public CIzleznaFaktura()
		{
			// Starts from the blank state PraznaFaktura sets: empty text, zeros, today's date for
			// both dates, exchange rate 1 and an empty line list.
			PraznaFaktura();
		}

		/// <summary>Od red na tabelata IzleznaFaktura; stavkite se citaat posebno (CCollIzlezniFakturi.FindStavki).</summary>
		internal CIzleznaFaktura(DataRow red)
		{
			// PraznaFaktura runs first, so fields not read from the row, such as the totals and
			// Stavki, start blank.
			PraznaFaktura();
			m_documentID = Convert.ToInt32(red["DocumentID"]);
			m_broj = red["Broj"].ToString();
			m_tipNaIzleznaFaktura = Convert.ToInt32(red["TipNaIzleznaFaktura"]);
			m_ispratnicaBroj = red["IspratnicaBroj"].ToString();
			// Numeric columns go through Convert, which throws on NULL, so each of them must hold
			// a value.
			m_nalog = Convert.ToSingle(red["Nalog"]);
			m_firmaSifra = red["FirmaSifra"].ToString();
			m_firmaIme = red["FirmaIme"].ToString();
			m_posrednik = red["Posrednik"].ToString();
			m_posrednikIme = red["PosrednikIme"].ToString();
			m_ziroSmetkaID = red["ZiroSmetkaID"].ToString();
			m_ziroSmetkaIme = red["ZiroSmetkaIme"].ToString();
			m_deponentnaBanka = red["DeponentnaBanka"].ToString();
			// ParseExact throws unless the stored text matches FormatDatum exactly; for example, a
			// value that also has a time part fails.
			m_datum = DateTime.ParseExact(red["Datum"].ToString(), FormatDatum, CultureInfo.InvariantCulture);
			m_datumNaDDO = DateTime.ParseExact(red["DatumNaDDO"].ToString(), FormatDatum, CultureInfo.InvariantCulture);
			m_rokNaPlacanje = Convert.ToInt32(red["RokNaPlacanje"]);
			m_placanje = red["Placanje"].ToString();
			m_rabatProcent = Convert.ToSingle(red["RabatProcent"]);
			m_komentar = red["Komentar"].ToString();
			m_manipulativniTrosociSoDDV = Convert.ToSingle(red["ManipulativniTrosociSoDDV"]);
			m_manipulativniTrosociBezDDV = Convert.ToSingle(red["ManipulativniTrosociBezDDV"]);
			m_transportSoDDV = Convert.ToSingle(red["TransportSoDDV"]);
			m_transportBezDDV = Convert.ToSingle(red["TransportBezDDV"]);
			m_fakturantID = red["FakturantID"].ToString();
			m_fakturantIme = red["FakturantIme"].ToString();
			m_stokataJaPrimil = red["StokataJaPrimil"].ToString();
			m_direktor = red["Direktor"].ToString();
			m_valuta = red["Valuta"].ToString();
			m_kurs = Convert.ToSingle(red["Kurs"]);
			m_paleti = Convert.ToInt32(red["Paleti"]);
			m_paketi = Convert.ToInt32(red["Paketi"]);
			m_brutoKG = Convert.ToSingle(red["BrutoKG"]);
			m_netoKG = Convert.ToSingle(red["NetoKG"]);
		}

		#region Svojstva
		public int DocumentID { get { return m_documentID; } set { m_documentID = value; } }
		public string Broj { get { return m_broj; } set { m_broj = value; } }
		public int TipNaIzleznaFaktura { get { return m_tipNaIzleznaFaktura; } set { m_tipNaIzleznaFaktura = value; } }
		public string IspratnicaBroj { get { return m_ispratnicaBroj; } set { m_ispratnicaBroj = value; } }
		public float Nalog { get { return m_nalog; } set { m_nalog = value; } }
		public string FirmaSifra { get { return m_firmaSifra; } set { m_firmaSifra = value; } }
		public string FirmaIme { get { return m_firmaIme; } set { m_firmaIme = value; } }
		public string Posrednik { get { return m_posrednik; } set { m_posrednik = value; } }
		public string PosrednikIme { get { return m_posrednikIme; } set { m_posrednikIme = value; } }
		public string ZiroSmetkaID { get { return m_ziroSmetkaID; } set { m_ziroSmetkaID = value; } }
		public string ZiroSmetkaIme { get { return m_ziroSmetkaIme; } set { m_ziroSmetkaIme = value; } }
		public string DeponentnaBanka { get { return m_deponentnaBanka; } set { m_deponentnaBanka = value; } }
		public DateTime Datum { get { return m_datum; } set { m_datum = value; } }
		public DateTime DatumNaDDO { get { return m_datumNaDDO; } set { m_datumNaDDO = value; } }
		public int RokNaPlacanje { get { return m_rokNaPlacanje; } set { m_rokNaPlacanje = value; } }
		public string Placanje { get { return m_placanje; } set { m_placanje = value; } }
		public float RabatProcent { get { return m_rabatProcent; } set { m_rabatProcent = value; } }
		public string Komentar { get { return m_komentar; } set { m_komentar = value; } }
		public string FakturantID { get { return m_fakturantID; } set { m_fakturantID = value; } }
		public string FakturantIme { get { return m_fakturantIme; } set { m_fakturantIme = value; } }
		public string StokataJaPrimil { get { return m_stokataJaPrimil; } set { m_stokataJaPrimil = value; } }
		public string Direktor { get { return m_direktor; } set { m_direktor = value; } }
		public string Valuta { get { return m_valuta; } set { m_valuta = value; } }
		public float Kurs { get { return m_kurs; } set { m_kurs = value; } }
		public int Paleti { get { return m_paleti; } set { m_paleti = value; } }
		public int Paketi { get { return m_paketi; } set { m_paketi = value; } }
		public float BrutoKG { get { return m_brutoKG; } set { m_brutoKG = value; } }
		public float NetoKG { get { return m_netoKG; } set { m_netoKG = value; } }
		/// <summary>
		/// The getter returns the field itself, so lines added through it change this invoice
		/// directly.
		/// </summary>
		public ArrayList Stavki { get { return m_stavki; } set { m_stavki = value; } }

		public float ManipulativniTrosociSoDDV
		{
			get { return m_manipulativniTrosociSoDDV; }
			// Setting one form recomputes the other at 18%, so of the pair only the value set last
			// is kept exactly.
			set
			{
				m_manipulativniTrosociSoDDV = value;
				m_manipulativniTrosociBezDDV = value / (1 + DDVTrosoci / 100);
			}
		}

		public float ManipulativniTrosociBezDDV
		{
			get { return m_manipulativniTrosociBezDDV; }
			set
			{
				m_manipulativniTrosociBezDDV = value;
				// Example: 50 without VAT gives 50 * 1.18 = 59 with VAT.
				m_manipulativniTrosociSoDDV = value * (1 + DDVTrosoci / 100);
			}
		}

		public float TransportSoDDV
		{
			get { return m_transportSoDDV; }
			set
			{
				// Works the same way as the handling costs: 236 with VAT stores 200 without VAT.
				m_transportSoDDV = value;
				m_transportBezDDV = value / (1 + DDVTrosoci / 100);
			}
		}

		public float TransportBezDDV
		{
			get { return m_transportBezDDV; }
			set
			{
				m_transportBezDDV = value;
				m_transportSoDDV = value * (1 + DDVTrosoci / 100);
			}
		}

		/// <summary>Manipulativnite troskovi so DDV, kako sto odat na fiskalnata smetka.</summary>
		public float ManipulativniTrosoci { get { return m_manipulativniTrosociSoDDV; } }
		/// <summary>Transportot so DDV, kako sto odi na fiskalnata smetka.</summary>
		public float Transport { get { return m_transportSoDDV; } }

		/// <summary>Vkupno bez DDV: stavkite po rabatot na fakturata, transportot i manipulativnite troskovi.</summary>
		public float Vkupno { get { return m_vkupno; } }
		/// <summary>DDV na stavkite po rabatot na fakturata.</summary>
		public float DDV { get { return m_ddv; } }
		/// <summary>
		/// VAT on transport and on handling is the difference between the two stored forms, divided
		/// by the rate like the other totals.
		/// </summary>
		public float DDV_Transport { get { return m_ddvTransport; } }
		public float DDV_ManTrosok { get { return m_ddvManTrosok; } }
		/// <summary>Za placanje.</summary>
		public float Iznos { get { return m_iznos; } }
		#endregion

		#region Presmetka i snimanje
		/// <summary>
		/// Resets every field, the computed totals included, and gives Stavki a new list rather
		/// than clearing the old one, so a list a caller still holds is not emptied.
		/// </summary>
		public void PraznaFaktura()
		{
			m_documentID = 0;
			m_broj = m_ispratnicaBroj = m_firmaSifra = m_firmaIme = m_posrednik = m_posrednikIme = string.Empty;
			m_ziroSmetkaID = m_ziroSmetkaIme = m_deponentnaBanka = m_placanje = m_komentar = string.Empty;
			m_fakturantID = m_fakturantIme = m_stokataJaPrimil = m_direktor = m_valuta = string.Empty;
			m_tipNaIzleznaFaktura = m_rokNaPlacanje = m_paleti = m_paketi = 0;
			m_nalog = m_rabatProcent = m_brutoKG = m_netoKG = 0f;
			m_manipulativniTrosociSoDDV = m_manipulativniTrosociBezDDV = m_transportSoDDV = m_transportBezDDV = 0f;
			m_vkupno = m_ddv = m_ddvTransport = m_ddvManTrosok = m_iznos = 0f;
			// A rate of 1 makes the division in PresmetajJaFakturata change nothing on a blank
			// invoice.
			m_kurs = 1f;
			m_datum = m_datumNaDDO = DateTime.Today;
			m_stavki = new ArrayList();
		}

		/// <summary>
		/// Iznosite na fakturata. Cenite se vo domasnata valuta; za druga valuta iznosite se delat so kursot.
		/// </summary>
		public void PresmetajJaFakturata(string domasnaValuta)
		{
			// Each line's Neto already includes its own discount, and DDVPoStavka is that Neto
			// times the line's tariff percent.
			float neto = 0f;
			float ddv = 0f;
			foreach (CStavka stavka in m_stavki)
			{
				neto += stavka.Neto;
				ddv += stavka.DDVPoStavka;
			}
			// The invoice discount applies on top of the line discounts: 10% on the invoice turns
			// a net of 200 into 180.
			float rabat = 1 - m_rabatProcent / 100;
			// When the invoice currency equals the domestic one the rate is ignored; otherwise
			// every amount is divided by m_kurs. A rate of 0 gives infinite or NaN totals, because
			// float division does not throw.
			float kurs = m_valuta == domasnaValuta ? 1f : m_kurs;

			// Example in the domestic currency: line net 180 after both discounts, plus transport
			// 100 and handling 50 without VAT, gives Vkupno 330.
			m_vkupno = (neto * rabat + m_transportBezDDV + m_manipulativniTrosociBezDDV) / kurs;
			// Line VAT is reduced by the same invoice discount. Transport and handling VAT is not,
			// because it comes from their own 18% pairs.
			m_ddv = ddv * rabat / kurs;
			m_ddvTransport = (m_transportSoDDV - m_transportBezDDV) / kurs;
			m_ddvManTrosok = (m_manipulativniTrosociSoDDV - m_manipulativniTrosociBezDDV) / kurs;
			// Continuing the example with 18% lines: 36 line VAT becomes 32.4, so Iznos is about
			// 330 + 32.4 + 18 + 9 = 389.4.
			m_iznos = m_vkupno + m_ddv + m_ddvTransport + m_ddvManTrosok;
		}

		/// <summary>Go snima zaglavjeto i stavkite (bez praznite, so kolicina 0); false ako bazata ne odgovori.</summary>
		public bool Save()
		{
			// Any DbException from the header or line statements returns false. Statements that
			// already ran stay applied, because each Izvrsi opens its own connection and no
			// transaction wraps them.
			try
			{
				// Values are positional, so the argument order must match the IzleznaFaktura
				// column order; a row that conflicts on a unique key is replaced.
				CSQLKonekcija.Izvrsi("INSERT OR REPLACE INTO IzleznaFaktura VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, "
					+ "@p16, @p17, @p18, @p19, @p20, @p21, @p22, @p23, @p24, @p25, @p26, @p27, @p28, @p29, @p30, @p31)",
					m_documentID, m_broj, m_tipNaIzleznaFaktura, m_ispratnicaBroj, m_nalog, m_firmaSifra, m_firmaIme, m_posrednik, m_posrednikIme,
					m_ziroSmetkaID, m_ziroSmetkaIme, m_deponentnaBanka, m_datum.ToString(FormatDatum), m_datumNaDDO.ToString(FormatDatum),
					m_rokNaPlacanje, m_placanje, m_rabatProcent, m_komentar, m_manipulativniTrosociSoDDV, m_manipulativniTrosociBezDDV,
					m_transportSoDDV, m_transportBezDDV, m_fakturantID, m_fakturantIme, m_stokataJaPrimil, m_direktor, m_valuta, m_kurs,
					m_paleti, m_paketi, m_brutoKG, m_netoKG);
				// The stored lines are deleted before the insert, so saving again neither
				// duplicates them nor keeps lines that were removed from Stavki.
				CSQLKonekcija.Izvrsi("DELETE FROM StavkaIzleznaFaktura WHERE DocumentID = @p0", m_documentID);
				// RedenBroj counts only the lines that are saved, so a skipped zero-quantity line
				// leaves no gap: three lines with the middle one at 0 are stored as 1 and 2.
				int redenBroj = 0;
				// The price is stored in its with-VAT form. FindStavki sets it back through
				// ProdaznaCenaSoDDV, so a line entered without VAT comes back already converted at
				// its tariff percent.
				foreach (CStavka stavka in m_stavki)
					if (stavka.Kolicina != 0)
						CSQLKonekcija.Izvrsi("INSERT INTO StavkaIzleznaFaktura VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
							m_documentID, ++redenBroj, stavka.Proizvod.ProizvodSifra, stavka.Proizvod.ProizvodIme, stavka.Proizvod.Edmerka.Edmerka,
							stavka.Tarifa, stavka.TarifaProcent, stavka.RabatProcent, stavka.Kolicina, stavka.ProdaznaCenaSoDDV,
							stavka.ArtikalDDV ? "D" : "N", stavka.Proizvod.DomasenProizvod ? "D" : "N");
				return true;
			}
			catch (DbException)
			{
				return false;
			}
		}
		#endregion
	}

	/// <summary>Izleznite fakturi od bazata (Initialize) i stavkite na edna faktura.</summary>
	public class CCollIzlezniFakturi : IEnumerable
	{
		private ArrayList m_fakturi = new ArrayList();

		public void Initialize()
		{
			m_fakturi = new ArrayList();
			// Each Initialize replaces the list with a fresh read, so objects from an earlier call
			// are no longer returned.
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT * FROM IzleznaFaktura ORDER BY DocumentID").Rows)
				m_fakturi.Add(new CIzleznaFaktura(red));
		}

		/// <summary>Fakturata so brojot, bez stavkite; null ako ja nema.</summary>
		public CIzleznaFaktura FindIzleznaFaktura(string broj)
		{
			// Only the argument is trimmed, so the stored Broj must match it exactly, spaces and
			// case included.
			foreach (CIzleznaFaktura faktura in m_fakturi)
				if (faktura.Broj == broj.Trim())
					return faktura;
			return null;
		}

		/// <summary>Stavkite (CStavka) na fakturata po redosled.</summary>
		public ArrayList FindStavki(int documentID)
		{
			ArrayList stavki = new ArrayList();
			// Lines come back in RedenBroj order, which is the order they had in Stavki when
			// saved, without the skipped ones.
			foreach (DataRow red in CSQLKonekcija.Procitaj("SELECT * FROM StavkaIzleznaFaktura WHERE DocumentID = @p0 ORDER BY RedenBroj", documentID).Rows)
			{
				// Each line starts from an empty CProizvod, so only the code, name, unit code and
				// domestic flag are restored; the product's own tariff, price and unit name stay
				// blank.
				CStavka stavka = new CStavka();
				stavka.Proizvod.ProizvodSifra = red["ProizvodSifra"].ToString();
				stavka.Proizvod.ProizvodIme = red["ProizvodIme"].ToString();
				stavka.Proizvod.Edmerka.Edmerka = red["Edmerka"].ToString();
				stavka.Proizvod.DomasenProizvod = red["DomasenProizvod"].ToString() == "D";
				stavka.Tarifa = red["Tarifa"].ToString();
				stavka.TarifaProcent = Convert.ToSingle(red["TarifaProcent"]);
				stavka.RabatProcent = Convert.ToSingle(red["RabatProcent"]);
				stavka.Kolicina = Convert.ToSingle(red["Kolicina"]);
				// Setting the price through ProdaznaCenaSoDDV marks it as including VAT, so
				// ProdaznaCenaBezDDV and Neto divide it by 1 + TarifaProcent / 100.
				stavka.ProdaznaCenaSoDDV = Convert.ToSingle(red["ProdaznaCenaSoDDV"]);
				stavka.ArtikalDDV = red["ArtikalDDV"].ToString() == "D";
				stavki.Add(stavka);
			}
			return stavki;
		}

		/// <summary>Stavkite na faktura so sloboden vnes: proizvodot (sifra "SV") e samo imeto zapisano vo stavkata.</summary>
		public ArrayList FindStavkiSV(int documentID)
		{
			return FindStavki(documentID);
		}

		public IEnumerator GetEnumerator()
		{
			return m_fakturi.GetEnumerator();
		}
	}
}
