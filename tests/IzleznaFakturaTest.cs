/*
 * Exercises the outgoing-invoice classes against the test database. It covers saving and reading
 * back an invoice and its items, document numbering, fiscal status, and the totals with discounts,
 * costs and exchange rate. It also covers export to a spreadsheet file, print-preview paging,
 * lookups of unknown codes, a database that cannot be used, and adding a customer from its window.
 * Stavka and Faktura build items and invoices with a fixed customer, currency and payment.
 * KogaSeOtvori drives modal windows and must be called before the call that opens the window,
 * because that call blocks until the window closes.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Accounting;
using evveVio;
using evveVio.Common;
using evveVio.IzlezniFakturi;
using evveVio.SQLConnection;
using Xunit;

namespace Smetkovodstvo.Tests
{
	public class IzleznaFakturaTest : TestBaza
	{
		/// <summary>
		/// Builds an item with tarifa "А", unit "ком" and the name "Производ " followed by the
		/// code; each test sets its own prices.
		/// </summary>
		private static CStavka Stavka(string sifra, float kolicina, float procent, float rabat)
		{
			CStavka stavka = new CStavka();
			stavka.Proizvod.ProizvodSifra = sifra;
			stavka.Proizvod.ProizvodIme = "Производ " + sifra;
			stavka.Proizvod.Edmerka.Edmerka = "ком";
			stavka.Tarifa = "А";
			stavka.Kolicina = kolicina;
			stavka.TarifaProcent = procent;
			stavka.RabatProcent = rabat;
			return stavka;
		}

		/// <summary>
		/// Customer "K1", currency "ДЕН" and payment "01" are fixed, and the items are copied into
		/// a new ArrayList.
		/// </summary>
		private static CIzleznaFaktura Faktura(string broj, int documentID, params CStavka[] stavki)
		{
			CIzleznaFaktura faktura = new CIzleznaFaktura();
			faktura.DocumentID = documentID;
			faktura.Broj = broj;
			faktura.FirmaSifra = "K1";
			faktura.FirmaIme = "Купувач ДООЕЛ";
			faktura.Valuta = "ДЕН";
			faktura.Placanje = "01";
			faktura.Stavki = new ArrayList(stavki);
			return faktura;
		}

		/// <summary>Runs the action on the first open form of type T (a modal dialog that the test must close).</summary>
		private static void KogaSeOtvori<T>(Action<T> akcija) where T : Form
		{
			// idle is declared first so the anonymous method can remove itself. Application.Idle
			// fires whenever the message loop runs out of messages, and that includes a modal
			// window's loop.
			EventHandler idle = null;
			idle = delegate
			{
				foreach (Form forma in Application.OpenForms)
					if (forma is T && forma.Visible)
					{
						// Unsubscribing before the action runs makes it run once, even if the
						// window stays open through later idle passes. The Visible check skips a
						// form that exists but is not yet shown.
						Application.Idle -= idle;
						akcija((T)forma);
						return;
					}
			};
			Application.Idle += idle;
		}

		[Fact]
		public void SnimenataFakturaSeVcituvaSoIstiteStavki()
		{
			CStavka stavka = Stavka("P1", 2.5f, 18, 10);
			stavka.ProdaznaCenaSoDDV = 118;
			stavka.ArtikalDDV = true;
			// The empty CStavka in the middle is not stored: reading back gives two items, P1 and
			// P2.
			CIzleznaFaktura faktura = Faktura("1/K1", 7, stavka, new CStavka(), Stavka("P2", -1, 5, 0));
			faktura.TipNaIzleznaFaktura = (int)OTypes.TipFakturi.Izlezna_Faktura_SLV_Inter;
			faktura.Datum = new DateTime(2026, 12, 1);
			faktura.DatumNaDDO = new DateTime(2026, 12, 3);
			faktura.RokNaPlacanje = 15;
			faktura.RabatProcent = 3;
			faktura.TransportSoDDV = 59;
			faktura.ManipulativniTrosociBezDDV = 100;
			faktura.FakturantID = "01";
			faktura.FakturantIme = "Марија Петровска";
			faktura.Kurs = 61.5f;
			faktura.Paleti = 2;
			faktura.NetoKG = 12.5f;
			Assert.True(faktura.Save());
			// Saving the same invoice a second time must also succeed.
			Assert.True(faktura.Save());

			CCollIzlezniFakturi fakturi = new CCollIzlezniFakturi();
			fakturi.Initialize();
			// The key is looked up with a trailing space, "1/K1 ". The invoice comes back without
			// items, which are read separately by document ID.
			CIzleznaFaktura vcitana = fakturi.FindIzleznaFaktura("1/K1 ");
			Assert.Equal(7, vcitana.DocumentID);
			// Izlezna_Faktura_SLV_Inter is stored and read back as 3.
			Assert.Equal(3, vcitana.TipNaIzleznaFaktura);
			Assert.Equal("Купувач ДООЕЛ", vcitana.FirmaIme);
			Assert.Equal(new DateTime(2026, 12, 3), vcitana.DatumNaDDO);
			Assert.Equal(15, vcitana.RokNaPlacanje);
			Assert.Equal(3f, vcitana.RabatProcent);
			Assert.Equal(59f, vcitana.TransportSoDDV);
			Assert.Equal(100f, vcitana.ManipulativniTrosociBezDDV);
			Assert.Equal("Марија Петровска", vcitana.FakturantIme);
			Assert.Equal(61.5f, vcitana.Kurs);
			Assert.Equal(2, vcitana.Paleti);
			Assert.Equal(12.5f, vcitana.NetoKG);
			Assert.Empty(vcitana.Stavki);
			Assert.Null(fakturi.FindIzleznaFaktura("2/K1"));

			ArrayList stavki = fakturi.FindStavki(7);
			Assert.Equal(2, stavki.Count);
			CStavka prva = (CStavka)stavki[0];
			Assert.Equal("P1", prva.Proizvod.ProizvodSifra);
			Assert.Equal("Производ P1", prva.Proizvod.ProizvodIme);
			Assert.Equal("ком", prva.Proizvod.Edmerka.Edmerka);
			Assert.Equal(2.5f, prva.Kolicina);
			// The price read back is the 118 that was set as ProdaznaCenaSoDDV.
			Assert.Equal(118f, prva.ProdaznaCena);
			Assert.Equal(10f, prva.RabatProcent);
			Assert.Equal(18f, prva.TarifaProcent);
			Assert.True(prva.ArtikalDDV);
			Assert.Equal(-1f, ((CStavka)stavki[1]).Kolicina);
			Assert.Equal(2, fakturi.FindStavkiSV(7).Count);
		}

		[Fact]
		public void NumeracijataGiDavaSledniotBrojISledniotDocumentID()
		{
			CVratiRedenBroj redenBroj = new CVratiRedenBroj();
			// On a fresh database the last number for type "009" is "0" and the last document ID
			// is 0. Each DodeliBroj raises both, so after two calls they are "2" and 2.
			Assert.Equal("0", redenBroj.FindLastNumber("009").Opis);
			Assert.Equal(0, new CVratiArhivskiBroj().FindLastDokumentID());
			Assert.Equal(9, redenBroj.FindTipDokument("009").NalogEkstenzija);

			new CDodeliBroj().DodeliBroj("009", 1, 1);
			new CDodeliBroj().DodeliBroj("009", 2, 2);

			Assert.Equal("2", redenBroj.FindLastNumber("009").Opis);
			Assert.Equal(2, new CVratiArhivskiBroj().FindLastDokumentID());
			// An unknown type "099" is reported as not found, with extension 0.
			Assert.False(redenBroj.FindLastNumber("099").Najde);
			Assert.Equal(0, redenBroj.FindTipDokument("099").NalogEkstenzija);
		}

		[Fact]
		public void FiskalniotStatusSeZapisuvaIVraka()
		{
			CVratiFiscalStatusFaktura vrati = new CVratiFiscalStatusFaktura();
			// With no status yet the result is an empty string. Each change replaces the stored
			// status, and other invoices stay empty.
			Assert.Equal("", vrati.VratiFiskalenStatusFaktura(5));

			new CFiskalenStatusNAFaktura().ChangeFiscalStatusFaktura(DateTime.Now, 5, "Fiskalizirana");
			Assert.Equal("Fiskalizirana", vrati.VratiFiskalenStatusFaktura(5));

			new CFiskalenStatusNAFaktura().ChangeFiscalStatusFaktura(DateTime.Now, 5, "Stornirana");
			Assert.Equal("Stornirana", vrati.VratiFiskalenStatusFaktura(5));
			Assert.Equal("", vrati.VratiFiskalenStatusFaktura(6));
		}

		[Fact]
		public void PresmetkataGiZemaRabatite_TroshocitesoDDV18_IKursot()
		{
			CStavka soDDV = Stavka("P1", 2, 18, 10);
			soDDV.ProdaznaCenaSoDDV = 118;
			CStavka bezDDV = Stavka("P2", 1, 5, 0);
			bezDDV.ProdaznaCenaBezDDV = 200;
			CIzleznaFaktura faktura = Faktura("1/K1", 1, soDDV, bezDDV);
			faktura.RabatProcent = 5;
			faktura.TransportSoDDV = 59;
			faktura.ManipulativniTrosociBezDDV = 100;

			// P1 is 2 × 118 with 18% VAT included, so 200 net; less 10% it is 180, with 32.4 VAT.
			// P2 is 200 net with 10 VAT at 5%. The 5% invoice discount takes 380 to 361 and the
			// VAT to 40.28. Transport of 59 with VAT splits into 50 net and 9 VAT, and handling of
			// 100 without VAT adds 18. Iznos = 361 + 50 + 100 + 40.28 + 9 + 18 = 578.28.
			faktura.PresmetajJaFakturata("ДЕН");

			Assert.Equal(50f, faktura.TransportBezDDV, 3);
			Assert.Equal(118f, faktura.ManipulativniTrosoci, 3);
			Assert.Equal(361 + 50 + 100, faktura.Vkupno, 3);
			Assert.Equal((32.4 + 10) * 0.95, faktura.DDV, 3);
			Assert.Equal(9f, faktura.DDV_Transport, 3);
			Assert.Equal(18f, faktura.DDV_ManTrosok, 3);
			Assert.Equal(511 + 40.28 + 9 + 18, faktura.Iznos, 2);

			faktura.Kurs = 61.5f;
			// While the currency is still ДЕН, setting a rate leaves the total unchanged.
			faktura.PresmetajJaFakturata("ДЕН");
			Assert.Equal(578.28, faktura.Iznos, 2);

			faktura.Valuta = "EUR";
			// Once the invoice currency differs from the one passed in, Vkupno and Iznos are
			// divided by the rate: 511 / 61.5 and 578.28 / 61.5.
			faktura.PresmetajJaFakturata("ДЕН");
			Assert.Equal(511 / 61.5, faktura.Vkupno, 3);
			Assert.Equal(578.28 / 61.5, faktura.Iznos, 3);
		}

		[Fact]
		public void SekojaIzveznaFakturaOdivoSledniotSlobodenRedNaListotGeneral()
		{
			string kniga = Path.Combine(Folder, "fakturi.xml");
			// EXCEL_PATEKA points the export at a file in the test folder, and each invoice opens,
			// writes and closes that file on its own.
			CSQLKonekcija.Izvrsi("UPDATE Konfiguracija SET Vrednost = @p0 WHERE Kluc = 'EXCEL_PATEKA'", kniga);
			int[] redovi = new int[2];
			for (int i = 0; i < 2; i++)
			{
				CIzleznaFaktura faktura = Faktura((i + 1) + "/K1", i + 1);
				faktura.TransportSoDDV = 118;
				faktura.PresmetajJaFakturata("ДЕН");
				using (CIzleznaFakturaExcel excel = new CIzleznaFakturaExcel())
				{
					excel.Start();
					excel.CahngeActivSheet("General");
					excel.AddFakturaToExcel(faktura);
					// The first free row is 2, after the header row, and then 3 for the second
					// invoice, so the second export goes after the first.
					redovi[i] = excel.FindNextFreeRow();
					excel.ExportToExcel(redovi[i]);
					excel.Save();
					excel.Stop();
				}
			}

			Assert.Equal(new int[] { 2, 3 }, redovi);
			XmlDocument dokument = new XmlDocument();
			dokument.Load(kniga);
			XmlNamespaceManager ns = new XmlNamespaceManager(dokument.NameTable);
			ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
			// The file is an XML spreadsheet, and its rows are read from the sheet named General
			// through the ss namespace.
			XmlNodeList redoviVoListot = dokument.SelectNodes("/ss:Workbook/ss:Worksheet[@ss:Name='General']/ss:Table/ss:Row", ns);
			Assert.Equal(3, redoviVoListot.Count);
			Assert.Equal("Број", redoviVoListot[0].FirstChild.InnerText);
			Assert.Equal("2/K1", redoviVoListot[2].FirstChild.InnerText);
			// The last cell of the second invoice's row holds the transport, 118, typed as Number.
			Assert.Equal("118", redoviVoListot[2].LastChild.InnerText);
			Assert.Equal("Number", ((XmlElement)redoviVoListot[2].LastChild.FirstChild).GetAttribute("Type", ns.LookupNamespace("ss")));
		}

		[Theory]
		[InlineData(30, 1)]
		[InlineData(31, 2)]
		public void PregledotGiCrtaSiteStavkiNaStrani(int brojStavki, int strani)
		{
			// Page layout needs a valid printer. With this layout 30 items fit on one page, and a
			// 31st starts a second page.
			Assert.True(new PrinterSettings().IsValid, "The preview needs a printer (README: the printer stand-in).");
			CStavka[] stavki = new CStavka[brojStavki];
			for (int i = 0; i < brojStavki; i++)
			{
				stavki[i] = Stavka("P" + i, 1, 18, 0);
				stavki[i].ProdaznaCenaSoDDV = 10;
			}
			CIzleznaFaktura faktura = Faktura("1/K1", 1, stavki);
			faktura.PresmetajJaFakturata("ДЕН");
			int nacrtani = 0;
			KogaSeOtvori<PrintPreviewDialog>(delegate(PrintPreviewDialog pregled)
			{
				// A PreviewPrintController draws the pages in memory instead of sending them to a
				// printer, and the length of its page list is the page count. Closing the dialog
				// lets PrintORPreviewTipFaktura return.
				PreviewPrintController kontroler = new PreviewPrintController();
				pregled.Document.PrintController = kontroler;
				pregled.Document.Print();
				nacrtani = kontroler.GetPreviewPageInfo().Length;
				pregled.Close();
			});

			// Opens the preview dialog and blocks until the handler above closes it.
			new CPrintORPreviewFaktura(faktura).PrintORPreviewTipFaktura(true);

			Assert.Equal(strani, nacrtani);
		}

		[Fact]
		public void PrebaruvanjetoNaNepoznataSifraJaviDekaNeENajdena()
		{
			Assert.Equal("Марија Петровска", new CCheckLice().FindLice("01").Opis);
			Assert.Equal("Готовина", new CVratiNacinNaPlacanje().FindPlacanje("01").Opis);
			Assert.Equal("EUR", new CVratiValuta().FindValuta("EUR").Valuta);

			// Successful means the query ran and Najde means a row matched, so an unknown customer
			// is a successful search that finds nothing.
			CSuccesfullNajde firma = new CVratiFirma().FindFirma("NEMA ");
			Assert.True(firma.Successful);
			Assert.False(firma.Najde);
			Assert.False(new CCheckLice().FindLice("99").Najde);
			Assert.False(new CVratiNacinNaPlacanje().FindPlacanje("99").Najde);
			Assert.False(new CCheckIzleznaFaktura().FindIzleznaFaktura("1/K1").Najde);
			// The currency and bank-account lookups return null for an unknown code. The
			// collections below instead return an object with empty fields.
			Assert.Null(new CVratiValuta().FindValuta("XYZ"));
			Assert.Null(new CCheckZiroSmetka().FindZiroSmetka("9"));

			CColKomintent komintenti = new CColKomintent();
			komintenti.Initialize();
			Assert.Equal("", komintenti.FindKomintent("NEMA").Ime);
			CColLice lica = new CColLice();
			lica.Initialize();
			Assert.Equal("", lica.FindLice("99").LiceIme);
			CColPlacanje placanja = new CColPlacanje();
			placanja.Initialize();
			Assert.Equal("", placanja.FindPlacanje("99").PlacanjeIme);
			CColZiroSmetka smetki = new CColZiroSmetka();
			smetki.Initialize();
			Assert.Equal("", smetki.FindAktivnaZiroSmetka("X").Aktivna);
		}

		[Fact]
		public void KogaBazataNeOdgovaraFakturataNeSeSnimaIPrebaruvanjetoNeUspeva()
		{
			// With the database path pointed at a plain folder, the search reports Successful
			// false and Save returns false.
			CSQLKonekcija.PatekaNaBaza = Folder;

			Assert.False(new CVratiFirma().FindFirma("K1").Successful);
			Assert.False(Faktura("1/K1", 1).Save());
		}

		[Fact]
		public void NovKomintentOdProzorecotNaKomintentite()
		{
			int redovi = 0;
			KogaSeOtvori<frmKomintenti>(delegate(frmKomintenti prozorec)
			{
				// Fields are found by control name anywhere in the window's control tree. btnNov
				// adds the customer, after which the list shows one row.
				prozorec.Controls.Find("txtSifra", true)[0].Text = "K7";
				prozorec.Controls.Find("txtIme", true)[0].Text = "Нов купувач";
				((Button)prozorec.Controls.Find("btnNov", true)[0]).PerformClick();
				redovi = ((ListView)prozorec.Controls.Find("lstViewAllKomintenti", true)[0]).Items.Count;
				prozorec.Close();
			});

			// Shows the customer window and blocks until the handler closes it.
			new frmKomintenti().frmAllKomintentiShow();

			Assert.Equal(1, redovi);
			// Customer codes are looked up padded to five characters, "K7   ".
			Assert.Equal("Нов купувач", new CVratiFirma().FindFirma("K7   ").Opis);
		}
	}
}
