/*
 * UI tests that drive the output invoice window the way a clerk would. Helpers find controls by
 * name, raise key events through reflection and click buttons. They answer the modal dialogs (item
 * entry, yes/no questions, message boxes, export details, print preview) by hooking
 * Application.Idle before the action that opens them. Each test starts from the customers and
 * products the constructor inserts. Tests then check the enabled buttons, totals, titles, saved
 * database rows, the fiscal printer's command file and the export file.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Accounting;
using evveVio.SQLConnection;
using Xunit;

namespace Smetkovodstvo.Tests
{
	/// <summary>
	/// Izleznata faktura vo svojot prozorec (frmIzleznaFaktura so pnlIzleznaFaktura), vodena so kopcinjata i tastaturata;
	/// modalnite prozorci (stavka, prasanja, poraki) gi odgovara testot.
	/// </summary>
	public class FakturaProzorecTest : TestBaza
	{
		public FakturaProzorecTest()
		{
			// xUnit builds a new instance for each test, so these rows exist at the start of every
			// test. Customers K1 and K2 and products 001 and 002 are what the helpers and
			// assertions refer to.
			CSQLKonekcija.Izvrsi("INSERT INTO Komintent VALUES ('K1', 'Купувач ДООЕЛ', 'ул. Партизанска 5', 'Битола', '4002999111222')");
			CSQLKonekcija.Izvrsi("INSERT INTO Komintent VALUES ('K2', 'Трговец ДОО', 'ул. Илинденска 3', 'Охрид', '4003999222333')");
			CSQLKonekcija.Izvrsi("INSERT INTO Proizvod VALUES ('001', 'Леб', 'ком', 'А', 30, 'D', 'N')");
			CSQLKonekcija.Izvrsi("INSERT INTO Proizvod VALUES ('002', 'Млеко', 'ком', 'Б', 55.5, 'D', 'D')");
		}

		#region Pomosni
		private static frmIzleznaFaktura Otvori(bool slobodenVnes)
		{
			// Shown non-modally, so the test keeps running while the window's controls are live.
			frmIzleznaFaktura prozorec = new frmIzleznaFaktura(slobodenVnes);
			prozorec.Show();
			return prozorec;
		}

		private static T Najdi<T>(Control kontrola, string ime) where T : Control
		{
			// Find also searches nested controls; a missing name throws on [0] and fails the test.
			return (T)kontrola.Controls.Find(ime, true)[0];
		}

		private static void Pritisni(Control kontrola, char znak)
		{
			// OnKeyPress is protected, so it is invoked through reflection. The call still
			// dispatches virtually, so overrides such as the masked field's KeyPress handling run.
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kontrola, new object[] { new KeyPressEventArgs(znak) });
		}

		private static void Pritisni(Control kontrola, Keys kopce)
		{
			// Special keys such as Down, End, Insert, Delete and Enter are delivered the same way,
			// through OnKeyDown.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kontrola, new object[] { new KeyEventArgs(kopce) });
		}

		/// <summary>Sluzbenikot go vnesuva tekstot vo poleto i pritiska Enter.</summary>
		private static void Vnesi(Control forma, string pole, string tekst)
		{
			Control kontrola = Najdi<Control>(forma, pole);
			// The text is set directly, and Enter (\r) then triggers the field's lookup or
			// validation.
			kontrola.Text = tekst;
			Pritisni(kontrola, '\r');
		}

		private static void Klikni(Control forma, string kopce)
		{
			Najdi<Button>(forma, kopce).PerformClick();
		}

		/// <summary>Koga ke se otvori prozorecot od tipot (modalen), ja izvrsuva akcijata nad nego.</summary>
		private static void KogaSeOtvori(string tip, Action<Form> akcija)
		{
			// Declared before it is assigned, so the handler can unsubscribe itself.
			EventHandler idle = null;
			idle = delegate
			{
				// Idle fires while a modal dialog's message loop waits, so this handler runs
				// inside ShowDialog. It takes the first visible form with that type name and
				// removes itself before acting, so it acts only once.
				foreach (Form forma in Application.OpenForms)
					if (forma.GetType().Name == tip && forma.Visible)
					{
						Application.Idle -= idle;
						akcija(forma);
						return;
					}
			};
			// Must be registered before the call that opens the dialog, since that call blocks
			// until the dialog closes.
			Application.Idle += idle;
		}

		/// <summary>Tekstot na porakata (MessageBox) sto ja pokazuva akcijata; porakata ja zatvora testot.</summary>
		private static string Poraka(Action akcija)
		{
			string poraka = null;
			KogaSeOtvori("MessageBoxForm", delegate(Form forma)
			{
				// The message text is read from the dialog form's private msgbox_text field by
				// reflection, so this depends on that internal field name.
				poraka = (string)forma.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
				forma.Close();
			});
			akcija();
			// Returns null if no message box appeared during the action.
			return poraka;
		}

		/// <summary>Odgovor Да (true) ili Не na prasanjeto (frmIzlez) sto go postavuva kopceto.</summary>
		private static void Odgovori(Control forma, string kopce, bool da)
		{
			// The question form is answered by clicking btnDa or btnNe.
			KogaSeOtvori("frmIzlez", delegate(Form prasanje) { Klikni(prasanje, da ? "btnDa" : "btnNe"); });
			Klikni(forma, kopce);
		}

		/// <summary>Ins vo listata na stavki: stavkata so proizvodot, kolicinata i rabatot se vnesuva i snima.</summary>
		private static void Stavka(Control forma, string sifra, string kolicina, string rabat)
		{
			KogaSeOtvori("pnlStavka", delegate(Form stavka)
			{
				// The code is entered with Enter so the dialog looks up the product. The quantity
				// is only set, and the discount is entered with Enter before the item is recorded.
				Vnesi(stavka, "txtProizvodSifra", sifra);
				Najdi<TextBox>(stavka, "txtKolicina").Text = kolicina;
				Vnesi(stavka, "txtRabatPoStavka", rabat);
				Klikni(stavka, "btnRecord");
			});
			// Insert on the item list opens the item dialog, which the hook above fills.
			Pritisni(Najdi<ListView>(forma, "m_lstStavki"), Keys.Insert);
		}

		/// <summary>Vklucenite kopcinja na fakturata.</summary>
		private static string Kopcinja(Control forma)
		{
			string kopcinja = "";
			// The order is fixed so assertions can compare one space-separated string. An empty
			// string means no button is both visible and enabled.
			foreach (string ime in new string[] { "SaveGeneral", "Generalii", "Stavki", "Snimi", "Pecati", "Nova", "Fiskaliziraj", "Storno" })
			{
				Button kopce = Najdi<Button>(forma, "m_btn" + ime);
				if (kopce.Visible && kopce.Enabled)
					kopcinja += " " + ime;
			}
			return kopcinja.Trim();
		}

		private static string Tekst(Control forma, string ime)
		{
			return Najdi<Control>(forma, ime).Text;
		}

		/// <summary>Nova faktura za kupuvacot so generaliite (transport 118 so DDV) i stavkite Леб 2 и Млеко 1 со рабат 10%.</summary>
		private static void NovaFaktura(Control forma, string kupuvac)
		{
			// Enter on an empty number field starts a new invoice.
			Pritisni(Najdi<TextBox>(forma, "txtBrojFaktura"), '\r');
			Klikni(forma, "m_btnGeneralii");
			Vnesi(forma, "txtFirmaSifra", kupuvac);
			Najdi<TextBox>(forma, "txtTransport").Text = "118";
			Klikni(forma, "m_btnSaveGeneral");
			Klikni(forma, "m_btnStavki");
			Stavka(forma, "001", "2", "0");
			Stavka(forma, "002", "1", "10");
		}

		private static string Latin1(byte[] bajti)
		{
			return Encoding.GetEncoding("ISO-8859-1").GetString(bajti);
		}
		#endregion

		[Fact]
		public void NovataFakturaGiDobivaGeneraliiteSoKupuvacotSmetkataIIzvoznitePodatoci()
		{
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				// Before a number is entered, no button is usable.
				Assert.Equal("", Kopcinja(prozorec));
				Pritisni(Najdi<TextBox>(prozorec, "txtBrojFaktura"), '\r');
				Assert.Equal("Излезна фактура - (Нова)", prozorec.Text);
				// A new invoice gets these defaults: the order label, payment method 01, invoicer
				// 01 and currency ДЕН.
				Assert.Equal("1/9", Tekst(prozorec, "lblNalog"));
				Assert.Equal("01", Tekst(prozorec, "txtNacinNaPlacanje"));
				Assert.Equal("01", Tekst(prozorec, "txtFakturantSifra"));
				Assert.Equal("ДЕН", Tekst(prozorec, "txtValuta"));
				Assert.Equal("Generalii", Kopcinja(prozorec));

				Klikni(prozorec, "m_btnGeneralii");
				Assert.Equal("SaveGeneral", Kopcinja(prozorec));
				// Saving the header with empty fields is refused with a message.
				Assert.Equal("Внесете ги сите податоци!", Poraka(() => Klikni(prozorec, "m_btnSaveGeneral")));

				Najdi<TextBox>(prozorec, "txtFirmaSifra").Text = "Т";
				// Down after a partial entry opens the customer list filtered to the single match.
				// Enter then copies that customer's code and name.
				Pritisni(Najdi<TextBox>(prozorec, "txtFirmaSifra"), Keys.Down);
				ListView komintenti = Najdi<ListView>(prozorec, "lstViewAllKomintenti");
				Assert.Single(komintenti.Items);
				Pritisni(komintenti, Keys.Enter);
				Assert.Equal("K2", Tekst(prozorec, "txtFirmaSifra"));
				Assert.Equal("Трговец ДОО", Tekst(prozorec, "lblFirmaIme"));
				Vnesi(prozorec, "txtFirmaSifra", "K1");
				Assert.Equal("Купувач ДООЕЛ", Tekst(prozorec, "lblFirmaIme"));

				Pritisni(Najdi<TextBox>(prozorec, "txtZiroSmetkaID"), Keys.End);
				// End in the account field picks the customer's bank account, which is saved as
				// ZiroSmetkaID 1.
				Assert.Equal("300000000123456", Tekst(prozorec, "lblZiroSmetka"));
				CSQLKonekcija.Izvrsi("INSERT INTO Lice VALUES ('12', 'Анета Стојанова', 'N'), ('21', 'Иван 12-ски', 'N')");
				Najdi<TextBox>(prozorec, "txtFakturantSifra").Text = "12";
				// With code 12 in the field, the second context-menu item lists only the person
				// with that code, not the one whose name contains 12.
				Najdi<Control>(prozorec, "dropBtnLice").ContextMenu.MenuItems[1].PerformClick();
				ListView lica = Najdi<ListView>(prozorec, "lstViewAllLica");
				Assert.Equal("Анета Стојанова", Assert.Single(lica.Items.Cast<ListViewItem>()).SubItems[1].Text);
				Pritisni(lica, Keys.Enter);
				Assert.Equal("12", Tekst(prozorec, "txtFakturantSifra"));
				Vnesi(prozorec, "txtNacinNaPlacanje", "02");
				Assert.Equal("Вирман", Tekst(prozorec, "lblNacinNaPlacanjeIme"));
				// Dates are typed in month/day/year order. A DDO date before the invoice date
				// raises a message.
				Vnesi(prozorec, "txtDatum", "12/01/2026");
				Assert.Equal("Датумот на ДДО не смее да биде пред датумот на фактурата!", Poraka(() => Vnesi(prozorec, "txtDatumNaDDO", "11/30/2026")));

				// A foreign currency opens the export details dialog, so the hook is set before
				// EUR is entered. The rate then becomes about 61.5.
				KogaSeOtvori("frmIzvozGeneralii", delegate(Form izvoz)
				{
					Najdi<TextBox>(izvoz, "txtPaleti").Text = "2";
					Najdi<TextBox>(izvoz, "txtPaketi").Text = "10";
					Najdi<TextBox>(izvoz, "txtBrutoKG").Text = "120.5";
					Najdi<TextBox>(izvoz, "txtNetoKG").Text = "100";
					Klikni(izvoz, "btnRecord");
				});
				Vnesi(prozorec, "txtValuta", "EUR");
				Assert.StartsWith("61.5", Tekst(prozorec, "txtKurs"));
				Vnesi(prozorec, "txtDatumNaDDO", "12/03/2026");
				Najdi<TextBox>(prozorec, "txtTransport").Text = "123";
				Klikni(prozorec, "m_btnSaveGeneral");
				Assert.Equal("Generalii Stavki Snimi Pecati Nova", Kopcinja(prozorec));
				Assert.False(Najdi<GroupBox>(prozorec, "m_grpHeaderFaktura").Enabled);
				// With no items only the transport of 123 is due, and 123 / 61.5 = 2.00 in the
				// invoice currency.
				Assert.Equal("2.00", Tekst(prozorec, "lblZaPlacanje"));

				Klikni(prozorec, "m_btnSnimi");
			}
			DataRow faktura = CSQLKonekcija.Procitaj("SELECT * FROM IzleznaFaktura").Rows[0];
			// The number is built as counter/customer code.
			Assert.Equal("1/K1", faktura["Broj"]);
			Assert.Equal("1", faktura["ZiroSmetkaID"]);
			Assert.Equal("02", faktura["Placanje"]);
			Assert.Equal("2026-12-03", faktura["DatumNaDDO"]);
			Assert.Equal("EUR", faktura["Valuta"]);
			Assert.Equal(2L, faktura["Paleti"]);
			Assert.Equal(120.5, Convert.ToDouble(faktura["BrutoKG"]));
		}

		[Fact]
		public void EscGiOtkazuvaNesnimeniteGeneralii()
		{
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				Pritisni(Najdi<TextBox>(prozorec, "txtBrojFaktura"), '\r');
				Klikni(prozorec, "m_btnGeneralii");
				Vnesi(prozorec, "txtFirmaSifra", "K1");
				// Esc (27) on the save button drops the unsaved header. The customer code is
				// cleared and no button stays enabled.
				Pritisni(Najdi<Button>(prozorec, "m_btnSaveGeneral"), (char)27);
				Assert.Equal("", Tekst(prozorec, "txtFirmaSifra"));
				Assert.Equal("", Kopcinja(prozorec));
				Assert.False(Najdi<GroupBox>(prozorec, "m_grpHeaderFaktura").Enabled);
			}
		}

		[Fact]
		public void StavkiteSeVnesuvaatMenuvaatIBrisatAZbiroviteGiSledat()
		{
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				NovaFaktura(prozorec, "K1");
				ListView stavki = Najdi<ListView>(prozorec, "m_lstStavki");
				Assert.Equal(2, stavki.Items.Count);
				Assert.Equal("Млеко", stavki.Items[1].SubItems[2].Text);
				Assert.Equal("10.00%", stavki.Items[1].SubItems[5].Text);
				// The amount due includes tax. Леб is 2 × 30 = 60, Млеко is 55.5 less 10% = 49.95,
				// and transport is 118, so 227.95 is due, split into 198.42 net and 29.53 tax.
				Assert.Equal("198.42", Tekst(prozorec, "lblVkupno"));
				Assert.Equal("29.53", Tekst(prozorec, "lblDDV"));
				Assert.Equal("227.95", Tekst(prozorec, "lblZaPlacanje"));

				// This hook answers the item dialog that btnPromeniStavka opens for the selected
				// first row, raising its quantity to 4.
				KogaSeOtvori("pnlStavka", delegate(Form stavka)
				{
					Assert.Equal("Леб", Tekst(stavka, "lblProizvodIme"));
					Najdi<TextBox>(stavka, "txtKolicina").Text = "4";
					Klikni(stavka, "btnRecord");
				});
				Klikni(prozorec, "btnNagore");
				Assert.True(stavki.Items[0].Selected);
				Klikni(prozorec, "btnPromeniStavka");
				Assert.Equal("4.000", stavki.Items[0].SubItems[6].Text);
				// The new total is 4 × 30 + 49.95 + 118 = 287.95.
				Assert.Equal("287.95", Tekst(prozorec, "lblZaPlacanje"));

				Klikni(prozorec, "btnNadolu");
				Assert.True(stavki.Items[1].Selected);
				Pritisni(stavki, Keys.Delete);
				Assert.Single(stavki.Items);
				// Deleting Млеко leaves 120 + 118 = 238.00.
				Assert.Equal("238.00", Tekst(prozorec, "lblZaPlacanje"));

				KogaSeOtvori("pnlStavka", delegate(Form stavka)
				{
					Vnesi(stavka, "txtProizvodSifra", "002");
					Najdi<TextBox>(stavka, "txtKolicina").Text = "2";
					Klikni(stavka, "btnRecord");
				});
				Klikni(prozorec, "btnNovaStavka");
				// Млеко again at 2 × 55.5 with no discount adds 111.00, giving 349.00.
				Assert.Equal("349.00", Tekst(prozorec, "lblZaPlacanje"));

				Klikni(prozorec, "btnEscapeLstView");
				// Leaving the list disables it and restores the invoice buttons.
				Assert.False(stavki.Enabled);
				Assert.Equal("Generalii Stavki Snimi Pecati Nova", Kopcinja(prozorec));
			}
		}

		[Fact]
		public void SnimenataFakturaGoDobivaSledniotBrojINovataPocnuvaOdPrazno()
		{
			string excel = Path.Combine(Folder, "fakturi.xml");
			// Export is switched on and pointed at the test folder, yet the file is expected not
			// to exist after two saves.
			CSQLKonekcija.Izvrsi("UPDATE Konfiguracija SET Vrednost = 'D' WHERE Kluc = 'EXCEL_DANE'");
			CSQLKonekcija.Izvrsi("UPDATE Konfiguracija SET Vrednost = @p0 WHERE Kluc = 'EXCEL_PATEKA'", excel);
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				NovaFaktura(prozorec, "K1");
				Klikni(prozorec, "m_btnSnimi");
				// A saved invoice takes counter/customer code as its number and unlocks
				// Fiskaliziraj.
				Assert.Equal("1/K1", Tekst(prozorec, "txtBrojFaktura"));
				Assert.Equal("Излезна фактура - (снимена)", prozorec.Text);
				Assert.Equal("Generalii Stavki Snimi Pecati Nova Fiskaliziraj", Kopcinja(prozorec));

				// Answering Да to Nova clears the form back to a blank new invoice.
				Odgovori(prozorec, "m_btnNova", true);
				Assert.Equal("", Tekst(prozorec, "txtBrojFaktura"));
				Assert.True(Najdi<TextBox>(prozorec, "txtBrojFaktura").Enabled);
				Assert.Empty(Najdi<ListView>(prozorec, "m_lstStavki").Items);
				Assert.Equal("Generalii", Kopcinja(prozorec));

				NovaFaktura(prozorec, "K2");
				Klikni(prozorec, "m_btnSnimi");
				Assert.Equal("2/K2", Tekst(prozorec, "txtBrojFaktura"));
			}
			Assert.False(File.Exists(excel));
			Assert.Equal(2L, CSQLKonekcija.Vrednost("SELECT COUNT(*) FROM StavkaIzleznaFaktura WHERE DocumentID = 2"));
			// Type 1 is Normalna_Izlezna_Faktura.
			Assert.Equal(1L, CSQLKonekcija.Vrednost("SELECT TipNaIzleznaFaktura FROM IzleznaFaktura WHERE Broj = '2/K2'"));
		}

		[Fact]
		public void SnimenataFakturaSeOtvoraPoBrojIOdListataSoStavkiteIZbirovite()
		{
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				NovaFaktura(prozorec, "K2");
				// A number typed before saving is kept instead of a generated one.
				Najdi<TextBox>(prozorec, "txtBrojFaktura").Text = "F-17";
				Klikni(prozorec, "m_btnSnimi");
			}
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				Najdi<TextBox>(prozorec, "txtBrojFaktura").Text = "F-17";
				// Entering an existing number shows this message and then opens that invoice with
				// its header, items and totals.
				Assert.Equal("Фактура со тој број веќе постои.", Poraka(() => Pritisni(Najdi<TextBox>(prozorec, "txtBrojFaktura"), '\r')));
				Assert.Equal("Излезна фактура - (снимена)", prozorec.Text);
				Assert.Equal("K2", Tekst(prozorec, "txtFirmaSifra"));
				Assert.Equal("Трговец ДОО", Tekst(prozorec, "lblFirmaIme"));
				Assert.Equal("Готовина", Tekst(prozorec, "lblNacinNaPlacanjeIme"));
				Assert.Equal("Марија Петровска", Tekst(prozorec, "lblFakturant"));
				Assert.Equal(2, Najdi<ListView>(prozorec, "m_lstStavki").Items.Count);
				Assert.Equal("227.95", Tekst(prozorec, "lblZaPlacanje"));
				Assert.Equal("Generalii Stavki Snimi Pecati Nova Fiskaliziraj", Kopcinja(prozorec));
			}
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				// End on the number field opens the list of saved invoices; in normal mode a
				// normal invoice is not red.
				Pritisni(Najdi<TextBox>(prozorec, "txtBrojFaktura"), Keys.End);
				ListView fakturi = Najdi<ListView>(prozorec, "lstViewAllFakturi");
				Assert.Equal("F-17", fakturi.Items[0].Text);
				Assert.Equal("Трговец ДОО", fakturi.Items[0].SubItems[2].Text);
				Assert.NotEqual(System.Drawing.Color.Red, fakturi.Items[0].ForeColor);
				Pritisni(fakturi, '\r');
				Assert.Equal("29.53", Tekst(prozorec, "lblDDV"));
				// Opening an invoice from the list locks the number field.
				Assert.False(Najdi<TextBox>(prozorec, "txtBrojFaktura").Enabled);
			}
		}

		[Fact]
		public void PecatiGoPokazuvaPregledotNaFakturata()
		{
			string naslov = null;
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				NovaFaktura(prozorec, "K1");
				// Printing opens a print preview, which is closed here after its title is read.
				KogaSeOtvori("PrintPreviewDialog", delegate(Form pregled)
				{
					naslov = pregled.Text;
					pregled.Close();
				});
				Klikni(prozorec, "m_btnPecati");
			}
			Assert.Contains("Фактура", naslov);
		}

		[Fact]
		public void FiskalizacijataIStornotoJaPrakaatSmetkataNaPecatacotIGoZapisuvaatStatusot()
		{
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				NovaFaktura(prozorec, "K1");
				Klikni(prozorec, "m_btnGeneralii");
				Najdi<TextBox>(prozorec, "txtManipulativniTrosoci").Text = "59";
				Klikni(prozorec, "m_btnSaveGeneral");
				Klikni(prozorec, "m_btnSnimi");
				Odgovori(prozorec, "m_btnFiskaliziraj", false);
				// Answering Не leaves no command file.
				Assert.False(File.Exists(FiskalenFolder + "\\pf500.in"));

				Odgovori(prozorec, "m_btnFiskaliziraj", true);
				// The command file is compared byte for byte, since Latin1 maps each byte to one
				// character.
				Assert.Equal("\"01,000000,1\r\n#1Leb\t\u00C030.00*2.000\r\n$1Mleko\t@\u00C149.95*1.000\r\n%1Manipulativni Tro{oci\t\u00C059.00*1.000\r\n"
					+ "&1Transport\t\u00C0118.00*1.000\r\n'5\t\r\n(8\r\n",
					Latin1(Komandi("pf500.in")));
				Assert.Equal("Fiskalizirana", CSQLKonekcija.Vrednost("SELECT Status FROM FiskalenStatus WHERE DocumentID = 1"));
				// After fiscalizing, the status row reads Fiskalizirana and only print, new and
				// storno stay available.
				Assert.Equal("Pecati Nova Storno", Kopcinja(prozorec));

				// With the driver program moved away, storno shows a message naming it and the
				// status stays unchanged.
				File.Move(FiskalenFolder + "fiscal32.exe", Folder + "/fiscal32.exe");
				Assert.Contains("fiscal32.exe", Poraka(() => Odgovori(prozorec, "m_btnStorno", true)));
				Assert.Equal("Fiskalizirana", CSQLKonekcija.Vrednost("SELECT Status FROM FiskalenStatus WHERE DocumentID = 1"));
				File.Move(Folder + "/fiscal32.exe", FiskalenFolder + "fiscal32.exe");
				Odgovori(prozorec, "m_btnStorno", true);
				Assert.Equal(")U1,000000,1\r\n*1Leb\t\u00C030.00*2.000\r\n+1Mleko\t@\u00C149.95*1.000\r\n,1Manipulativni Tro{oci\t\u00C059.00*1.000\r\n"
					+ "-1Transport\t\u00C0118.00*1.000\r\n.5\t\r\n/V\r\n",
					Latin1(Komandi("pf500.in")));
				Assert.Equal("Stornirana", CSQLKonekcija.Vrednost("SELECT Status FROM FiskalenStatus WHERE DocumentID = 1"));
				// After a storno only print and storno remain.
				Assert.Equal("Pecati Storno", Kopcinja(prozorec));
			}
			// The journal read by Dnevnik must contain the transport line of the storno.
			Assert.Contains("Transport", Dnevnik("/V"));
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				Najdi<TextBox>(prozorec, "txtBrojFaktura").Text = "1/K1";
				Poraka(() => Pritisni(Najdi<TextBox>(prozorec, "txtBrojFaktura"), '\r'));
				// Reopening a cancelled invoice leaves only print.
				Assert.Equal("Pecati", Kopcinja(prozorec));
			}
		}

		[Fact]
		public void SlobodniotVnesSnimaFakturaOdTip3IJaOdbivaObicnata()
		{
			using (frmIzleznaFaktura prozorec = Otvori(false))
			{
				NovaFaktura(prozorec, "K1");
				Klikni(prozorec, "m_btnSnimi");
			}
			using (frmIzleznaFaktura prozorec = Otvori(true))
			{
				Pritisni(Najdi<TextBox>(prozorec, "txtBrojFaktura"), Keys.End);
				ListView fakturi = Najdi<ListView>(prozorec, "lstViewAllFakturi");
				// In free-entry mode, invoices of another type are shown in red and refused with a
				// message. Esc then closes the list.
				Assert.Equal(System.Drawing.Color.Red, fakturi.Items[0].ForeColor);
				Assert.Equal("Фактурата е од друг вид и не се отвора овде!", Poraka(() => Pritisni(fakturi, '\r')));
				Pritisni(fakturi, (char)27);

				Pritisni(Najdi<TextBox>(prozorec, "txtBrojFaktura"), '\r');
				Klikni(prozorec, "m_btnGeneralii");
				Vnesi(prozorec, "txtFirmaSifra", "K2");
				Klikni(prozorec, "m_btnSaveGeneral");
				Klikni(prozorec, "m_btnStavki");
				KogaSeOtvori("pnlStavka", delegate(Form stavka)
				{
					// Free entry takes a typed product name and price, with no product code.
					Najdi<TextBox>(stavka, "txtProizvodIme").Text = "Монтажа";
					Najdi<TextBox>(stavka, "txtKolicina").Text = "2";
					Najdi<TextBox>(stavka, "txtProdaznaCena").Text = "100";
					Klikni(stavka, "btnRecord");
				});
				Pritisni(Najdi<ListView>(prozorec, "m_lstStavki"), Keys.Insert);
				// The total is 2 × 100 = 200.00, with no transport.
				Assert.Equal("200.00", Tekst(prozorec, "lblZaPlacanje"));
				Klikni(prozorec, "m_btnSnimi");
				Assert.Equal("2/K2", Tekst(prozorec, "txtBrojFaktura"));
			}
			// Type 3 is Izlezna_Faktura_SLV_Inter. The typed item name is stored and shown again
			// when the invoice is reopened in free mode.
			Assert.Equal(3L, CSQLKonekcija.Vrednost("SELECT TipNaIzleznaFaktura FROM IzleznaFaktura WHERE Broj = '2/K2'"));
			Assert.Equal("Монтажа", CSQLKonekcija.Vrednost("SELECT ProizvodIme FROM StavkaIzleznaFaktura WHERE DocumentID = 2"));
			using (frmIzleznaFaktura prozorec = Otvori(true))
			{
				Najdi<TextBox>(prozorec, "txtBrojFaktura").Text = "2/K2";
				Poraka(() => Pritisni(Najdi<TextBox>(prozorec, "txtBrojFaktura"), '\r'));
				Assert.Equal("Монтажа", Najdi<ListView>(prozorec, "m_lstStavki").Items[0].SubItems[2].Text);
			}
		}

		[Fact]
		public void IzlezIEscNaBrojotGoZatvoraatProzorecot()
		{
			frmIzleznaFaktura prozorec = Otvori(false);
			// btnIzlez hides the window.
			Klikni(prozorec, "btnIzlez");
			Assert.False(prozorec.Visible);

			prozorec = Otvori(false);
			// Esc on the number field of a fresh window also closes it.
			Pritisni(Najdi<TextBox>(prozorec, "txtBrojFaktura"), (char)27);
			Assert.False(prozorec.Visible);
		}
	}
}
