/*
 * Writes saved output invoices as rows into an Excel XML workbook whose path comes from the
 * EXCEL_PATEKA setting. Start loads the file or builds a new workbook, and CahngeActivSheet picks
 * or creates a worksheet and sets the table that rows go into. AddFakturaToExcel holds the
 * invoice, FindNextFreeRow finds the row after the last one, ExportToExcel writes the invoice
 * there, and Save writes the document back. Calls must follow that order, because each step uses
 * the document, table or invoice set by an earlier one; Stop and Dispose drop the document and the
 * table.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using evveVio.Base;
using evveVio.Common;
using ObjectX.LicenseManager;
using ObjectX.Services;

namespace evveVio.IzlezniFakturi
{
	/// <summary>
	/// Izvoz na izleznite fakturi vo rabotna kniga na Excel (XML tabela, SpreadsheetML), datotekata od postavkata EXCEL_PATEKA:
	/// sekoja snimena faktura e eden red vo listot.
	/// </summary>
	public class CIzleznaFakturaExcel : IDisposable
	{
		/// <summary>
		/// Every element and attribute is created in this spreadsheet namespace, under the prefix
		/// ss.
		/// </summary>
		private const string Ss = "urn:schemas-microsoft-com:office:spreadsheet";

		private bool m_IsLicenced = false;
		private string m_pateka;
		private XmlDocument m_kniga;
		private XmlElement m_tabela;
		private CIzleznaFaktura m_faktura;

		public CIzleznaFakturaExcel()
		{
			// The licence state is read once, when the object is created.
			m_IsLicenced = LicenseCheker.isLicenseEx();
		}

		public bool IsLicenced
		{
			get { return m_IsLicenced; }
		}

		#region Kniga
		/// <summary>Ja otvora knigata, ili pravi nova ako ja nema.</summary>
		public void Start()
		{
			IConfigFunction konfiguracija = (IConfigFunction)oXServices.Services.GetService(typeof(IConfigFunction));
			m_pateka = konfiguracija.GetConfig("EXCEL_PATEKA").Vrednost;

			m_kniga = new XmlDocument();
			// Keeps the loaded file's whitespace, so Save writes it back unchanged apart from the
			// new rows.
			m_kniga.PreserveWhitespace = true;
			if (File.Exists(m_pateka))
				m_kniga.Load(m_pateka);
			else
			{
				m_kniga.AppendChild(m_kniga.CreateXmlDeclaration("1.0", "utf-8", null));
				// The mso-application instruction marks the XML as an Excel sheet. The root gets
				// an explicit ss declaration because every attribute uses that prefix.
				m_kniga.AppendChild(m_kniga.CreateProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""));
				m_kniga.AppendChild(m_kniga.CreateElement("Workbook", Ss));
				m_kniga.DocumentElement.SetAttribute("xmlns:ss", Ss);
			}
		}

		/// <summary>Go pravi aktiven listot so toa ime; nov list dobiva red so naslovite na kolonite.</summary>
		public void CahngeActivSheet(string sheet)
		{
			XmlNamespaceManager ns = new XmlNamespaceManager(m_kniga.NameTable);
			ns.AddNamespace("ss", Ss);
			XmlElement list = (XmlElement)m_kniga.DocumentElement.SelectSingleNode("ss:Worksheet[@ss:Name='" + sheet + "']", ns);
			if (list == null)
			{
				list = m_kniga.CreateElement("Worksheet", Ss);
				Atribut(list, "Name", sheet);
				m_kniga.DocumentElement.AppendChild(list);
				list.AppendChild(m_kniga.CreateElement("Table", Ss));
				// m_tabela must point at the new table before DodajRed, which appends the header
				// row to it.
				m_tabela = (XmlElement)list.FirstChild;
				// The header row always takes index 1, so the first invoice on a new sheet lands
				// in row 2.
				DodajRed(1, "Број", "Датум", "Шифра", "Купувач", "Валута", "Без ДДВ", "ДДВ", "Износ");
			}
			m_tabela = (XmlElement)list.SelectSingleNode("ss:Table", ns);
			// A row count stored in the file would no longer match once rows are appended, so the
			// attribute is removed.
			m_tabela.RemoveAttribute("ExpandedRowCount", Ss);
		}

		public void AddFakturaToExcel(CIzleznaFaktura faktura)
		{
			m_faktura = faktura;
		}

		/// <summary>Prviot red po posledniot popolnet red na listot.</summary>
		public int FindNextFreeRow()
		{
			int red = 0;
			foreach (XmlElement r in m_tabela.GetElementsByTagName("Row", Ss))
			{
				string index = r.GetAttribute("Index", Ss);
				// A Row with an Index jumps to that number, and a Row without one follows the
				// previous row. Rows indexed 1, 2 and 5 end at 5, so the next free row is 6; an
				// empty table gives 1.
				red = index != "" ? int.Parse(index) : red + 1;
			}
			return red + 1;
		}

		/// <summary>Ja zapisuva fakturata vo redot.</summary>
		public void ExportToExcel(int row)
		{
			// The tax column is the sum of the invoice, transport and handling tax parts. The date
			// is written as day.month.year.
			DodajRed(row, m_faktura.Broj, m_faktura.Datum.ToString("dd.MM.yyyy"), m_faktura.FirmaSifra, m_faktura.FirmaIme, m_faktura.Valuta,
				m_faktura.Vkupno, m_faktura.DDV + m_faktura.DDV_Transport + m_faktura.DDV_ManTrosok, m_faktura.Iznos);
		}

		public void Save()
		{
			m_kniga.Save(m_pateka);
		}

		public void Stop()
		{
			m_kniga = null;
			m_tabela = null;
		}

		public void Dispose()
		{
			Stop();
		}
		#endregion

		private void DodajRed(int row, params object[] kolonite)
		{
			XmlElement red = m_kniga.CreateElement("Row", Ss);
			Atribut(red, "Index", row.ToString());
			foreach (object kolona in kolonite)
			{
				XmlElement kelija = m_kniga.CreateElement("Cell", Ss);
				XmlElement podatok = m_kniga.CreateElement("Data", Ss);
				// Only float values become Number cells, rounded to two decimals in invariant
				// culture, so 198.4166f is written as 198.42. Any other value becomes a String
				// cell through ToString.
				Atribut(podatok, "Type", kolona is float ? "Number" : "String");
				podatok.InnerText = kolona is float ? Math.Round((float)kolona, 2).ToString(CultureInfo.InvariantCulture) : kolona.ToString();
				kelija.AppendChild(podatok);
				red.AppendChild(kelija);
			}
			m_tabela.AppendChild(red);
		}

		private void Atribut(XmlElement element, string ime, string vrednost)
		{
			// Attributes also go into the ss namespace with the ss prefix, matching the xmlns:ss
			// declaration on the root.
			XmlAttribute atribut = m_kniga.CreateAttribute("ss", ime, Ss);
			atribut.Value = vrednost;
			element.Attributes.Append(atribut);
		}
	}
}
