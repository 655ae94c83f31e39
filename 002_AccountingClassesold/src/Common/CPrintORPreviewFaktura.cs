/*
 * Renders an outgoing invoice onto a PrintDocument, either as an on-screen preview or sent
 * straight to the default printer. The constructor wires BeginPrint and PrintPage. BeginPrint
 * rebuilds the list of items with non-zero quantity and resets the item cursor and page counter.
 * Each PrintPage call then draws the header and up to 30 items, advancing the shared cursor, and
 * asks for another page while items remain. Because that state is reset on every run, a preview
 * followed by a print starts again from page one.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace evveVio.Common
{
	/// <summary>
	/// Ja crta izleznata faktura na PrintDocument: firmata, kupuvacot, brojot i datumite, stavkite
	/// (po StavkiPoStrana na strana) i na poslednata strana iznosite, placanjeto i potpisite.
	/// </summary>
	public class CPrintORPreviewFaktura
	{
		/// <summary>
		/// Worked example: 65 printed items fill pages of 30, 30 and 5, and the totals follow the
		/// fifth item on page three.
		/// </summary>
		private const int StavkiPoStrana = 30;
		/// <summary>
		/// Row height in page units; all vertical spacing is a multiple of it.
		/// </summary>
		private const float Red = 17f;

		private CIzleznaFaktura m_faktura;
		private PrintDocument m_dokument;
		private ArrayList m_stavki;
		/// <summary>
		/// Index of the next item to draw, carried between PrintPage calls.
		/// </summary>
		private int m_slednaStavka;
		private int m_strana;
		private static readonly Font m_font = new Font("Verdana", 8f);
		private static readonly Font m_fontNaslov = new Font("Verdana", 12f, FontStyle.Bold);
		private static readonly Font m_fontZadebelen = new Font("Verdana", 8f, FontStyle.Bold);

		public CPrintORPreviewFaktura(CIzleznaFaktura faktura)
		{
			m_faktura = faktura;
			m_dokument = new PrintDocument();
			m_dokument.DocumentName = "Фактура " + faktura.Broj;
			// BeginPrint fires at the start of every preview or print run, so page state never
			// carries over from an earlier rendering.
			m_dokument.BeginPrint += new PrintEventHandler(m_dokument_BeginPrint);
			m_dokument.PrintPage += new PrintPageEventHandler(m_dokument_PrintPage);
		}

		/// <summary>true: pregled na ekranot (PrintPreviewDialog); false: pecatenje na osnovniot pecatar.</summary>
		public void PrintORPreviewTipFaktura(bool tip)
		{
			if (tip)
			{
				PrintPreviewDialog pregled = new PrintPreviewDialog();
				pregled.Document = m_dokument;
				pregled.Text = m_dokument.DocumentName;
				pregled.WindowState = FormWindowState.Maximized;
				pregled.ShowDialog();
				// Only the dialog is disposed; the document is kept for later calls.
				pregled.Dispose();
			}
			else
				m_dokument.Print();
		}

		#region Crtanje
		private void m_dokument_BeginPrint(object sender, PrintEventArgs e)
		{
			m_stavki = new ArrayList();
			// Zero-quantity items are dropped here, so the row number printed in the first column
			// counts only the printed items.
			foreach (CStavka stavka in m_faktura.Stavki)
				if (stavka.Kolicina != 0)
					m_stavki.Add(stavka);
			m_slednaStavka = 0;
			m_strana = 0;
		}

		private void m_dokument_PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			float x = e.MarginBounds.Left;
			float y = e.MarginBounds.Top;
			float sirina = e.MarginBounds.Width;
			m_strana++;

			// The company is read from the database on every page; with no Korisnik row, the three
			// header lines are skipped and the rest is still drawn.
			CKorisnik firma = new CVratiKorisnik().FindKorisnik();
			if (firma != null)
			{
				g.DrawString(firma.Ime, m_fontZadebelen, Brushes.Black, x, y);
				g.DrawString(firma.Adresa + ", " + firma.Mesto, m_font, Brushes.Black, x, y + Red);
				g.DrawString("Тел. " + firma.Telefon + "   ЕДБ " + firma.DanocenBroj, m_font, Brushes.Black, x, y + 2 * Red);
			}
			Pisi(g, m_font, "Страна " + m_strana, x, y, sirina, true);
			y += 4 * Red;

			g.DrawString("ФАКТУРА бр. " + m_faktura.Broj, m_fontNaslov, Brushes.Black, x, y);
			y += 2 * Red;
			g.DrawString("Купувач: " + m_faktura.FirmaSifra + "  " + m_faktura.FirmaIme, m_font, Brushes.Black, x, y);
			Pisi(g, m_font, "Датум: " + m_faktura.Datum.ToString("dd.MM.yyyy"), x, y, sirina, true);
			Pisi(g, m_font, "Датум на ДДО: " + m_faktura.DatumNaDDO.ToString("dd.MM.yyyy"), x, y + Red, sirina, true);
			Pisi(g, m_font, "Рок на плаќање: " + m_faktura.RokNaPlacanje + " дена", x, y + 2 * Red, sirina, true);
			y += 4 * Red;

			y = Stavki(g, x, y, sirina);

			// With exactly 30 items, the cursor reaches the end on page one, so the totals are
			// drawn there beneath the items.
			e.HasMorePages = m_slednaStavka < m_stavki.Count;
			if (!e.HasMorePages)
				Iznosi(g, x, y + Red, sirina);
		}

		private static readonly string[] Koloni = { "Р.бр.", "Шифра", "Назив", "Ед.м.", "ДДВ %", "Рабат %", "Количина", "Цена", "Износ" };
		/// <summary>
		/// Fractions of the margin width, indexed in step with Koloni and with each item row; they
		/// sum to 1.0.
		/// </summary>
		private static readonly float[] Sirini = { 0.06f, 0.09f, 0.29f, 0.06f, 0.07f, 0.09f, 0.11f, 0.1f, 0.13f };

		/// <summary>Zaglavjeto na tabelata i slednite stavki za stranata; vraka kade zavrsi.</summary>
		private float Stavki(Graphics g, float x, float y, float sirina)
		{
			RedOdTabela(g, m_fontZadebelen, Koloni, x, y, sirina);
			g.DrawLine(Pens.Black, x, y + Red, x + sirina, y + Red);
			y += Red + 2;

			// Both counters advance together, so the loop stops at the page limit or the end of
			// the list, and m_slednaStavka holds the position for the next page.
			for (int i = 0; i < StavkiPoStrana && m_slednaStavka < m_stavki.Count; i++, m_slednaStavka++)
			{
				CStavka stavka = (CStavka)m_stavki[m_slednaStavka];
				RedOdTabela(g, m_font, new string[] { (m_slednaStavka + 1).ToString(), stavka.Proizvod.ProizvodSifra, stavka.Proizvod.ProizvodIme,
					stavka.Proizvod.Edmerka.Edmerka, stavka.TarifaProcent.ToString(), stavka.RabatProcent.ToString("N2"), stavka.Kolicina.ToString("N3"),
					stavka.ProdaznaCena.ToString("N2"), stavka.Iznos.ToString("N2") }, x, y, sirina);
				y += Red;
			}
			g.DrawLine(Pens.Black, x, y, x + sirina, y);
			return y;
		}

		private void RedOdTabela(Graphics g, Font font, string[] koloni, float x, float y, float sirina)
		{
			for (int i = 0; i < koloni.Length; i++)
			{
				// The first four columns (number, code, name, unit) are left-aligned; the numeric
				// ones are right-aligned.
				Pisi(g, font, koloni[i], x, y, Sirini[i] * sirina, i > 3);
				x += Sirini[i] * sirina;
			}
		}

		/// <summary>Iznosite, placanjeto, komentarot i potpisite pod stavkite.</summary>
		private void Iznosi(Graphics g, float x, float y, float sirina)
		{
			string valuta = " " + m_faktura.Valuta;
			// The DDV row adds the item, transport and handling VAT; the transport and handling
			// amounts carry no currency suffix.
			string[,] iznosi = {
				{ "Вкупно без ДДВ:", m_faktura.Vkupno.ToString("N2") + valuta },
				{ "ДДВ:", (m_faktura.DDV + m_faktura.DDV_Transport + m_faktura.DDV_ManTrosok).ToString("N2") + valuta },
				{ "Транспорт (со ДДВ):", m_faktura.TransportSoDDV.ToString("N2") },
				{ "Манипулативни трошоци (со ДДВ):", m_faktura.ManipulativniTrosociSoDDV.ToString("N2") },
				{ "Рабат:", m_faktura.RabatProcent.ToString("N2") + " %" },
				{ "ЗА ПЛАЌАЊЕ:", m_faktura.Iznos.ToString("N2") + valuta } };
			for (int i = 0; i < iznosi.GetLength(0); i++)
			{
				// Only the last row, the amount to pay, is bold.
				Font font = i == iznosi.GetLength(0) - 1 ? m_fontZadebelen : m_font;
				// Labels end at three quarters of the width and values at the full width, so both
				// share one row.
				Pisi(g, font, iznosi[i, 0], x, y, sirina * 0.75f, true);
				Pisi(g, font, iznosi[i, 1], x, y, sirina, true);
				y += Red;
			}

			y += Red;
			// The payment name is looked up by code at print time; when nothing is found, Opis is
			// empty and only the code shows.
			g.DrawString("Начин на плаќање: " + m_faktura.Placanje + " " + new CVratiNacinNaPlacanje().FindPlacanje(m_faktura.Placanje).Opis, m_font, Brushes.Black, x, y);
			g.DrawString("Жиро сметка: " + m_faktura.ZiroSmetkaIme + "  " + m_faktura.DeponentnaBanka, m_font, Brushes.Black, x, y + Red);
			g.DrawString(m_faktura.Komentar, m_font, Brushes.Black, x, y + 2 * Red);

			y += 3 * Red;
			// Three equal signature columns, with headings and then the names two rows lower.
			float treta = sirina / 3;
			Pisi(g, m_font, "Фактурирал", x, y, treta, false);
			Pisi(g, m_font, "Стоката ја примил", x + treta, y, treta, false);
			Pisi(g, m_font, "Директор", x + 2 * treta, y, treta, false);
			Pisi(g, m_font, m_faktura.FakturantIme, x, y + 2 * Red, treta, false);
			Pisi(g, m_font, m_faktura.StokataJaPrimil, x + treta, y + 2 * Red, treta, false);
			Pisi(g, m_font, m_faktura.Direktor, x + 2 * treta, y + 2 * Red, treta, false);
		}

		/// <summary>Tekst vo polinjata [x, x + sirina], poramnet levo ili desno.</summary>
		private void Pisi(Graphics g, Font font, string tekst, float x, float y, float sirina, bool desno)
		{
			// NoWrap with ellipsis trimming keeps each cell inside a one-row rectangle, so
			// overlong text is cut off with "…".
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			format.Alignment = desno ? StringAlignment.Far : StringAlignment.Near;
			format.Trimming = StringTrimming.EllipsisCharacter;
			g.DrawString(tekst, font, Brushes.Black, new RectangleF(x, y, sirina, Red), format);
			format.Dispose();
		}
		#endregion
	}
}
