/*
 * Drives the retail sale window through its controls, simulated keys and private methods. It then
 * checks the fiscal command file, the line-printer receipt, the rounding of the shown total, and
 * the item and product lookups. Products are inserted straight into the database. Prodadi selects
 * a product and enters a quantity with two Enter presses, VkupenIznos presses Escape to show the
 * total control, and Povikaj calls that control's fiscal or printing method directly.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Accounting;
using evveVio.Common;
using evveVio.Maloprodazba.Prodazba;
using evveVio.SQLConnection;
using Xunit;

namespace Smetkovodstvo.Tests
{
	public class ProdazbaTest : TestBaza
	{
		private static void Proizvod(string sifra, string ime, string tarifa, float cena, string domasen)
		{
			// The unit is always 'ком' and the sixth column always 'D'; the last value marks the
			// product as domestic ('D') or not ('N').
			CSQLKonekcija.Izvrsi("INSERT INTO Proizvod VALUES (@p0, @p1, 'ком', @p2, @p3, 'D', @p4)", sifra, ime, tarifa, cena, domasen);
		}

		private static Control Najdi(Control kontrola, string ime)
		{
			return kontrola.Controls.Find(ime, true)[0];
		}

		private static void Pritisni(Control kontrola, Keys kopce)
		{
			// OnKeyDown is protected, so it is invoked by reflection. This runs the control's key
			// handling without a real key press or focus.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kontrola, new object[] { new KeyEventArgs(kopce) });
		}

		/// <summary>Kasierot go izbira proizvodot od listata (Enter) i ja vnesuva kolicinata (Enter).</summary>
		private static void Prodadi(frmProdazba prodazba, string sifra, string kolicina)
		{
			ListView lista = (ListView)Najdi(prodazba, "lstViewAllProizvodi");
			foreach (ListViewItem item in lista.Items)
				item.Selected = item.Text == sifra;
			Pritisni(lista, Keys.Enter);
			Najdi(prodazba, "txtKolicina").Text = kolicina;
			Pritisni(Najdi(prodazba, "txtKolicina"), Keys.Enter);
		}

		/// <summary>Esc od listata na proizvodi go pokazuva vkupniot iznos.</summary>
		private static ctrlVkupnaSuma VkupenIznos(frmProdazba prodazba)
		{
			Pritisni(Najdi(prodazba, "lstViewAllProizvodi"), Keys.Escape);
			return (ctrlVkupnaSuma)Najdi(prodazba, "ctrlSuma");
		}

		// Zad proverkata na licencata vo btnPecati_Click.
		private static void Povikaj(ctrlVkupnaSuma suma, string metod)
		{
			// The private method is looked up by name; for a name that does not exist GetMethod
			// returns null and the call throws.
			typeof(ctrlVkupnaSuma).GetMethod(metod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(suma, null);
		}

		private static string Latin1(byte[] bajti)
		{
			return Encoding.GetEncoding("ISO-8859-1").GetString(bajti);
		}

		[Fact]
		public void ProdazbaNaDvaProizvodaJaDobivaFiskalnataSmetka()
		{
			Proizvod("001", "Леб", "А", 30f, "D");
			Proizvod("002", "Млеко", "Б", 55.5f, "N");
			using (frmProdazba prodazba = new frmProdazba())
			{
				prodazba.Show();
				Prodadi(prodazba, "001", "2");
				Prodadi(prodazba, "002", "1");
				ctrlVkupnaSuma suma = VkupenIznos(prodazba);
				// 2 × 30 + 1 × 55.5 = 115.50.
				Assert.Equal("115.50", Najdi(suma, "lblIznos").Text);
				Povikaj(suma, "PovikajFiskalizacija");
			}
			// The domestic bread gets "@" after its tab. Tarifa А comes out as 192 and Б as 193,
			// and quantities have three decimals.
			Assert.Equal("\"01,000000,1\r\n#1Leb\t@\u00C030.00*2.000\r\n$1Mleko\t\u00C155.50*1.000\r\n%5\t\r\n&8\r\n", Latin1(Komandi("pf500.in")));
			Assert.Contains("Mleko", Dnevnik("Mleko"));
		}

		[Fact]
		public void VratenProizvodOdiVoStorno()
		{
			Proizvod("001", "Леб", "А", 30f, "N");
			Proizvod("002", "Млеко", "Б", 55.5f, "N");
			using (frmProdazba prodazba = new frmProdazba())
			{
				prodazba.Show();
				Prodadi(prodazba, "001", "1");
				Prodadi(prodazba, "002", "-2");
				ctrlVkupnaSuma suma = VkupenIznos(prodazba);
				// 1 × 30 − 2 × 55.5 = −81.00.
				Assert.Equal("-81.00", Najdi(suma, "lblIznos").Text);
				Povikaj(suma, "PovikajFiskalizacija");
			}
			// The sale of the bread is issued first; the last command file is the storno of the returned milk alone.
			Assert.Equal("&U1,000000,1\r\n'1Mleko\t\u00C155.50*2.000\r\n(5\t\r\n)V\r\n", Latin1(Komandi("pf500.in")));
		}

		[Fact]
		public void BezFiskalizacijaSmetkataOdiNaLinijskiotPecatar()
		{
			string pecatar = Path.Combine(Folder, "pecatar.txt");
			// LINEPRINTERPORT points at a plain file. FISCAL 'N' sends the receipt to that
			// printer, as SmetkaORFiscal being false shows.
			CSQLKonekcija.Izvrsi("UPDATE Konfiguracija SET Vrednost = @p0 WHERE Kluc = 'LINEPRINTERPORT'", pecatar);
			CSQLKonekcija.Izvrsi("UPDATE Konfiguracija SET Vrednost = 'N' WHERE Kluc = 'FISCAL'");
			Proizvod("001", "Леб", "А", 30f, "N");
			Proizvod("002", "Млеко", "Б", 55.5f, "N");
			using (frmProdazba prodazba = new frmProdazba())
			{
				prodazba.Show();
				Prodadi(prodazba, "001", "2");
				Prodadi(prodazba, "002", "1");
				ctrlVkupnaSuma suma = VkupenIznos(prodazba);
				Assert.False(suma.SmetkaORFiscal);
				Povikaj(suma, "PecatiSmetka");
			}
			string smetka = File.ReadAllText(pecatar);
			Assert.StartsWith("Trgovsko drustvo Primer DOOEL\r\nul. Makedonija br. 1 - Skopje\r\nTel: 02/3100-100\r\n", smetka);
			Assert.Contains("Leb                   2.000       30.00\r\nMleko                 1.000       55.50\r\n", smetka);
			// Net and VAT are split out of prices that include VAT. 60 / 1.18 = 50.85 and 55.5 /
			// 1.05 = 52.86 give 103.70 net, with 9.15 and 2.64 VAT, for 115.50 in all.
			Assert.Contains("      Neto cena:          103.70\r\n      DDV 18%:              9.15\r\n      DDV  5%:              2.64\r\n", smetka);
			Assert.Contains("      Vkupen iznos:       115.50\r\n", smetka);
			Assert.Contains("Vi blagodarime!", smetka);
		}

		[Fact]
		public void VkupniotIznosSeZaokruzuvaNaDveDecimali()
		{
			using (ctrlVkupnaSuma suma = new ctrlVkupnaSuma(FiskalenFolder, "01"))
			{
				// 2.125 shows as "2.13" and 1234.565 as "1,234.57": two decimals, with a comma
				// between thousands.
				suma.PrikaziVkupenIznos(2.125f);
				Assert.Equal("2.13", Najdi(suma, "lblIznos").Text);
				suma.PrikaziVkupenIznos(1234.565f);
				Assert.Equal("1,234.57", Najdi(suma, "lblIznos").Text);
			}
		}

		[Fact]
		public void StavkataGiPresmetuvaIznositeSoIBezDDVIRabat()
		{
			CStavka soDDV = new CStavka();
			soDDV.TarifaProcent = 18;
			soDDV.Kolicina = 2;
			soDDV.ProdaznaCenaSoDDV = 118;
			// 118 with 18% VAT included is 118 / 1.18 = 100 net each. Two items make 200 net, 36
			// VAT and 236 in all.
			Assert.Equal(100, soDDV.ProdaznaCenaBezDDV, 3);
			Assert.Equal(200, soDDV.Neto, 3);
			Assert.Equal(36, soDDV.DDVPoStavka, 3);
			Assert.Equal(236, soDDV.Iznos, 3);

			CStavka bezDDV = new CStavka();
			bezDDV.TarifaProcent = 5;
			bezDDV.Kolicina = 3;
			bezDDV.ProdaznaCenaBezDDV = 100;
			// A net price of 100 at 5% gives 105 with VAT. Three items make 300 net, 15 VAT and
			// 315 in all.
			Assert.Equal(105, bezDDV.ProdaznaCena, 3);
			Assert.Equal(300, bezDDV.Neto, 3);
			Assert.Equal(15, bezDDV.DDVPoStavka, 3);
			Assert.Equal(315, bezDDV.Iznos, 3);

			CStavka soRabat = new CStavka();
			soRabat.TarifaProcent = 18;
			soRabat.Kolicina = 1;
			soRabat.ProdaznaCenaSoDDV = 118;
			soRabat.RabatProcent = 10;
			// The 10% discount leaves ProdaznaCena at 118 and lowers CenaSoRabat to 106.2, which
			// gives 90 net and 16.2 VAT.
			Assert.Equal(118, soRabat.ProdaznaCena, 3);
			Assert.Equal(106.2, soRabat.CenaSoRabat, 3);
			Assert.Equal(90, soRabat.Neto, 3);
			Assert.Equal(16.2, soRabat.DDVPoStavka, 3);
			Assert.Equal(106.2, soRabat.Iznos, 3);
		}

		[Fact]
		public void OsnovniotNacinNaPlacanje()
		{
			CSuccesfullNajde najde = new CVratiNacinNaPlacanje().FindDefaultPlacanje();
			// The seeded default is "01". With no row marked Osnovno the query still succeeds but
			// finds nothing, and once the table is dropped it fails.
			Assert.True(najde.Successful && najde.Najde);
			Assert.Equal("01", najde.Opis);

			CSQLKonekcija.Izvrsi("UPDATE Placanje SET Osnovno = 'N'");
			najde = new CVratiNacinNaPlacanje().FindDefaultPlacanje();
			Assert.True(najde.Successful);
			Assert.False(najde.Najde);

			CSQLKonekcija.Izvrsi("DROP TABLE Placanje");
			Assert.False(new CVratiNacinNaPlacanje().FindDefaultPlacanje().Successful);
		}

		[Fact]
		public void ProizvoditeSeNaogjaatPoSifraIIme()
		{
			Proizvod("101", "Леб бел", "А", 30f, "N");
			Proizvod("102", "Млеко", "Б", 55.5f, "N");
			Proizvod("201", "Леб црн", "Б", 35f, "N");
			CCollProizvod proizvodi = new CCollProizvod();
			proizvodi.Initialize();
			// The code filter keeps 101 and 102 but not 201, and returns whether anything matched.
			// Codes come back padded, hence the Trim.
			Assert.True(proizvodi.FindProizvodPoSifra("10"));
			Assert.Equal(new[] { "101", "102" }, proizvodi.Cast<CProizvod>().Select(p => p.ProizvodSifra.Trim()));
			Assert.Equal("Леб црн", proizvodi.FindProizvod("201").ProizvodIme);
			Assert.False(proizvodi.FindProizvodPoSifra("9"));
			Assert.Equal("", proizvodi.FindProizvod("999").ProizvodSifra);

			// Initialize reloads the full list, because the code filter above left only the
			// matches.
			proizvodi.Initialize();
			// The name search matches "леб" against "Леб бел" and "Леб црн" despite their capital
			// letter.
			proizvodi.FindProizvodPoIme("леб");
			Assert.Equal(new[] { "101", "201" }, proizvodi.Cast<CProizvod>().Select(p => p.ProizvodSifra.Trim()));

			// CVratiProizvod takes the code padded to 13 characters. It fills in the tarifa rate
			// and the full unit name, 18 and "комад" for this product.
			CProizvod leb = new CVratiProizvod().FindProizvod("101".PadRight(13, ' '));
			Assert.Equal("Леб бел", leb.ProizvodIme);
			Assert.Equal(18, leb.Tarifa.Procent);
			Assert.Equal("комад", leb.Edmerka.EdmerkaIme);
			Assert.Equal("", new CVratiProizvod().FindProizvod("999").ProizvodSifra);
		}
	}
}
