/*
 * These tests drive the invoice line panel the way an invoice does: start a line with NewStavka or
 * load one with pnlStavkaKorekcija, type into its fields, then press the record button. Typing and
 * Enter are simulated by calling the protected OnKeyPress and OnKeyDown through reflection. The
 * panel's SendStavka event stores its arguments in m_poslana, and the tests check both the labels
 * the panel shows and the sent CStavka. Each test works on the new database that TestBaza creates,
 * and the constructor adds product P001 to it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Accounting;
using evveVio.Common;
using evveVio.SQLConnection;
using Xunit;

namespace Smetkovodstvo.Tests
{
	/// <summary>Stavkata na fakturata (pnlStavka) vodena kako sto ja vodi fakturata: NewStavka / pnlStavkaKorekcija, vnes, Сними.</summary>
	public class StavkaTest : TestBaza
	{
		/// <summary>
		/// Holds the arguments of the last SendStavka the panel raised; it stays null while nothing
		/// is sent, and the failing-input test checks for that null.
		/// </summary>
		private SendStavkaEventArgs m_poslana;

		public StavkaTest()
		{
			// Adds product P001; the tests later expect its name, the unit ком, tarifa А at 18%
			// and a price of 118 to come back from the panel.
			CSQLKonekcija.Izvrsi("INSERT INTO Proizvod VALUES ('P001', 'Чоколадо Милка 100г', 'ком', 'А', 118, 'D', 'N')");
		}

		private pnlStavka Otvori(pnlStavka stavka)
		{
			stavka.SendStavka += delegate(object sender, SendStavkaEventArgs arg) { m_poslana = arg; };
			// Shows the panel so its controls are visible, which Focus needs for the Enter and
			// Leave handlers to run.
			stavka.Show();
			return stavka;
		}

		private static T Najdi<T>(Control kontrola, string ime) where T : Control
		{
			// Searches all nested controls; an unknown name throws on [0], and a control of
			// another type fails the cast.
			return (T)kontrola.Controls.Find(ime, true)[0];
		}

		private static KeyPressEventArgs Pritisni(Control kontrola, char znak)
		{
			KeyPressEventArgs arg = new KeyPressEventArgs(znak);
			// OnKeyPress is protected, so it is invoked through reflection to run the control's
			// KeyPress handlers; the args are returned so the caller can read Handled.
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kontrola, new object[] { arg });
			return arg;
		}

		/// <summary>Sluzbenikot go vnesuva tekstot vo poleto i pritiska Enter.</summary>
		private static void Vnesi(Control forma, string pole, string tekst)
		{
			TextBox kontrola = Najdi<TextBox>(forma, pole);
			// Focuses before setting the text so the field's focus handling runs before the typed
			// value and the Enter key arrive.
			kontrola.Focus();
			kontrola.Text = tekst;
			Pritisni(kontrola, '\r');
		}

		/// <summary>Od listata za izbor go izbira redot so sifrata (Enter).</summary>
		private static void Izberi(Control forma, string lista, string sifra)
		{
			ListView lstView = Najdi<ListView>(forma, lista);
			foreach (ListViewItem item in lstView.Items)
				item.Selected = item.Text == sifra;
			// Exactly one item is selected before Enter reaches the list's KeyDown handling, which
			// picks the selected row.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lstView, new object[] { new KeyEventArgs(Keys.Enter) });
		}

		/// <summary>Porakata sto ja pokazuva akcijata (MessageBox), zatvorena od testot; null ako nema.</summary>
		private static string Poraka(Action akcija)
		{
			string poraka = null;
			// This is the Windows Forms timer, so it ticks only while messages are pumped, which
			// is while the modal MessageBox waits; if the action opens no modal form, poraka stays
			// null.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form forma in Application.OpenForms)
					if (forma.Modal)
					{
						timer.Stop();
						// Reads the box's text from its non-public msgbox_text field before
						// closing it, which lets akcija return.
						poraka = (string)forma.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
						forma.Close();
						break;
					}
			};
			timer.Start();
			akcija();
			timer.Dispose();
			return poraka;
		}

		[Theory]
		[InlineData("D", "118")]
		[InlineData("N", "100")]
		public void StavkaSoProizvodGiPresmetuvaIznositeSoRabatot(string ceniSoDDV, string cena)
		{
			// With CENISODDV 'D' the entered 118 includes 18% tax, and with 'N' the entered 100
			// excludes it, so both cases give the same amounts.
			CSQLKonekcija.Izvrsi("UPDATE Konfiguracija SET Vrednost = @p0 WHERE Kluc = 'CENISODDV'", ceniSoDDV);
			using (pnlStavka stavka = Otvori(new pnlStavka(true)))
			{
				stavka.NewStavka();
				Vnesi(stavka, "txtProizvodSifra", "P001");
				Assert.Equal("Чоколадо Милка 100г", Najdi<Label>(stavka, "lblProizvodIme").Text);
				Assert.Equal("18", Najdi<Label>(stavka, "lbltarifaProcent").Text);
				Najdi<TextBox>(stavka, "txtKolicina").Text = "2";
				Najdi<TextBox>(stavka, "txtProdaznaCena").Text = cena;
				Vnesi(stavka, "txtRabatPoStavka", "10");
				// 2 × 100 = 200 without tax, less the 10% rabat = 180.00; tax at 18% = 32.40; with
				// tax = 212.40.
				Assert.Equal("180.00", Najdi<Label>(stavka, "lblIznosBezDDV").Text);
				Assert.Equal("32.40", Najdi<Label>(stavka, "lblIznosDDV").Text);
				Assert.Equal("212.40", Najdi<Label>(stavka, "lblIznosSoDDV").Text);
				Najdi<Button>(stavka, "btnRecord").PerformClick();
			}
			CStavka poslana = m_poslana.Stavka;
			// -1 marks a new line, unlike the correction test, where the line's position comes
			// back.
			Assert.Equal(-1, m_poslana.IndexStavka);
			Assert.Equal("P001", poslana.Proizvod.ProizvodSifra);
			Assert.Equal("ком", poslana.Proizvod.Edmerka.Edmerka);
			Assert.Equal("А", poslana.Tarifa);
			Assert.True(poslana.ArtikalDDV);
			Assert.Equal(118, poslana.ProdaznaCenaSoDDV, 2);
			Assert.Equal(100, poslana.ProdaznaCenaBezDDV, 2);
			Assert.Equal(180, poslana.Neto, 2);
			Assert.Equal(32.4, poslana.DDVPoStavka, 2);
			Assert.Equal(212.4, poslana.Iznos, 2);
		}

		[Fact]
		public void SlobodenVnesSoEdinecnaMerkaITarifaOdListite()
		{
			// The second argument gives free entry: no product code, a typed name, and tarifa А
			// and unit ком filled in by default.
			using (pnlStavka stavka = Otvori(new pnlStavka(true, true)))
			{
				stavka.NewStavka();
				Assert.Equal("А", Najdi<TextBox>(stavka, "txtTarifa").Text);
				Assert.Equal("ком", Najdi<TextBox>(stavka, "txtEdMerka").Text);
				Najdi<TextBox>(stavka, "txtProizvodIme").Text = "Монтажа";
				Najdi<TextBox>(stavka, "txtKolicina").Text = "2";
				Najdi<TextBox>(stavka, "txtProdaznaCena").Text = "105";
				Najdi<TextBox>(stavka, "txtDomasenProizvod").Text = "Д";
				// Enter on an empty unit field opens the unit list, where Izberi picks кг.
				Vnesi(stavka, "txtEdMerka", "");
				Izberi(stavka, "lstViewAllMerki", "кг");
				Assert.Equal("килограм", Najdi<Label>(stavka, "lblEdMerkaIme").Text);
				Vnesi(stavka, "txtTarifa", "");
				Izberi(stavka, "lstViewAllTarifi", "Б");
				// Tarifa Б is 5% and 105 is taken as the price with tax: 2 × 105 = 210 with tax,
				// 200 without.
				Assert.Equal("210.00", Najdi<Label>(stavka, "lblIznosSoDDV").Text);
				Najdi<Button>(stavka, "btnRecord").PerformClick();
			}
			CStavka poslana = m_poslana.Stavka;
			Assert.Equal("SV", poslana.Proizvod.ProizvodSifra);
			Assert.Equal("Монтажа", poslana.Proizvod.ProizvodIme);
			// Compared ignoring case.
			Assert.Equal("кг", poslana.Proizvod.Edmerka.Edmerka, true);
			Assert.Equal("килограм", poslana.Proizvod.Edmerka.EdmerkaIme);
			Assert.Equal("Б", poslana.Tarifa);
			Assert.Equal(5, poslana.TarifaProcent);
			Assert.True(poslana.Proizvod.DomasenProizvod);
			Assert.Equal(200, poslana.Neto, 2);
			Assert.Equal(210, poslana.Iznos, 2);
		}

		[Fact]
		public void KorekcijaJaPraksaIzmenetataStavkaSoNejzinotoMesto()
		{
			CStavka stavka = new CStavka();
			stavka.Proizvod = new CVratiProizvod().FindProizvod("P001");
			stavka.Tarifa = "А";
			stavka.TarifaProcent = 18;
			stavka.Kolicina = 1;
			stavka.ProdaznaCenaSoDDV = 118;
			using (pnlStavka pStavka = Otvori(new pnlStavka(true)))
			{
				// Loads the existing line with its position 3; the panel recomputes 1 × 118 =
				// 118.00.
				pStavka.pnlStavkaKorekcija(stavka, 3);
				Assert.Equal("118.00", Najdi<Label>(pStavka, "lblIznosSoDDV").Text);
				Najdi<TextBox>(pStavka, "txtKolicina").Text = "5";
				Najdi<Button>(pStavka, "btnRecord").PerformClick();
				Assert.True(pStavka.Korekcija);
			}
			Assert.Equal(3, m_poslana.IndexStavka);
			Assert.Equal(5, m_poslana.Stavka.Kolicina);
			// The quantity changed to 5 gives 5 × 118 = 590, sent with the same position 3.
			Assert.Equal(590, m_poslana.Stavka.Iznos, 2);
		}

		[Fact]
		public void NepostoeckiProizvodITarifaSeOdbivaatASledniotProizvodSeNaoga()
		{
			using (pnlStavka stavka = Otvori(new pnlStavka(true)))
			{
				stavka.NewStavka();
				Assert.Equal("Не постои таков производ!", Poraka(() => Vnesi(stavka, "txtProizvodSifra", "X99")));
				// The unknown code is refused both on Enter and on record, so nothing is sent.
				Assert.Equal("Не постои таков производ!", Poraka(() => Najdi<Button>(stavka, "btnRecord").PerformClick()));
				Assert.Null(m_poslana);
				Vnesi(stavka, "txtProizvodSifra", "P001");
				Najdi<TextBox>(stavka, "txtKolicina").Text = "2";
				Najdi<TextBox>(stavka, "txtProdaznaCena").Text = "118";
				Vnesi(stavka, "txtRabatPoStavka", "10");
				Najdi<Button>(stavka, "btnRecord").PerformClick();
			}
			CStavka poslana = m_poslana.Stavka;
			Assert.Equal("Чоколадо Милка 100г", poslana.Proizvod.ProizvodIme);
			Assert.Equal("ком", poslana.Proizvod.Edmerka.Edmerka);
			Assert.Equal("А", poslana.Tarifa);
			Assert.Equal(18, poslana.TarifaProcent);
			Assert.Equal(180, poslana.Neto, 2);
			Assert.Equal(32.4, poslana.DDVPoStavka, 2);
			Assert.Equal(212.4, poslana.Iznos, 2);
			m_poslana = null;
			using (pnlStavka stavka = Otvori(new pnlStavka(true, true)))
			{
				stavka.NewStavka();
				Najdi<TextBox>(stavka, "txtProizvodIme").Text = "Монтажа";
				// Г is not a known tarifa, and the record button refuses the line.
				Najdi<TextBox>(stavka, "txtTarifa").Text = "Г";
				Assert.Equal("Не постои таква тарифа!", Poraka(() => Najdi<Button>(stavka, "btnRecord").PerformClick()));
			}
			Assert.Null(m_poslana);
		}

		[Fact]
		public void CenataSePokazuvaSoDecimaliteOdKonfiguracijata()
		{
			// Three price decimals for this test's database only.
			CSQLKonekcija.Izvrsi("UPDATE Konfiguracija SET Vrednost = '3' WHERE Kluc = 'CENA_DECIMALNI_MESTA'");
			using (pnlStavka stavka = Otvori(new pnlStavka(true)))
			{
				stavka.NewStavka();
				Vnesi(stavka, "txtProizvodSifra", "P001");
				TextBox cena = Najdi<TextBox>(stavka, "txtProdaznaCena");
				Assert.Equal("118", cena.Text);
				cena.Focus();
				// The field shows 118 without focus and is padded to three decimals once it is
				// focused.
				Assert.Equal("118.000", cena.Text);
				cena.Text = "1.125";
				// Puts the caret at the end, so the next digit would be a fourth decimal.
				cena.Select(cena.Text.Length, 0);
				Assert.True(Pritisni(cena, '7').Handled);
				Assert.True(Pritisni(cena, '-').Handled);
				cena.Text = "1.5";
				// Leaving the field pads 1.5 to 1.500.
				Najdi<TextBox>(stavka, "txtKolicina").Focus();
				Assert.Equal("1.500", cena.Text);
			}
		}
	}
}
