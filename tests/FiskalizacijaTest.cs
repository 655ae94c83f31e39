/*
 * Drives CFiskalizacija and the report classes with fixed inputs, then compares the bytes of each
 * printer type's command file with hand-built expectations. A receipt is a series of calls on one
 * instance, and the first argument picks the step: 1 writes the header line, 2 an item line, 3 the
 * payment line and 4 the closing line. For types "01" and "04", each line starts with a sequence
 * character that counts up from call to call. Bajti builds the expected bytes, Makedonski runs
 * code under a culture that uses a decimal comma, and Smetka feeds one standard receipt. The type
 * code given to each constructor chooses the file name, the alphabet and the layout.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using evveVio.Fiskalizacija;
using Xunit;

namespace Smetkovodstvo.Tests
{
	public class FiskalizacijaTest : TestBaza
	{
		/// <summary>Expected bytes: text as single-byte characters, numbers as one byte each.</summary>
		private static byte[] Bajti(params object[] delovi)
		{
			// Each char of a string is cast to its low byte, so Cyrillic text cannot be given as a
			// string here; such bytes are passed as numbers, and Convert.ToByte throws for any
			// number above 255.
			return delovi.SelectMany(d => d is string ? ((string)d).Select(c => (byte)c) : new[] { Convert.ToByte(d) }).ToArray();
		}

		/// <summary>Runs the test in the program's culture, where numbers are written with a decimal comma.</summary>
		private static void Makedonski(Action test)
		{
			// The caller's culture is saved and put back in finally, so a failing assertion does
			// not leave mk-MK on the test thread for the tests that follow.
			CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("mk-MK");
			try { test(); }
			finally { Thread.CurrentThread.CurrentCulture = kultura; }
		}

		private static void Smetka(CFiskalizacija fiskalizacija)
		{
			// This is the standard receipt: one domestic item of 0.25 at 450.5 and one item of 1
			// at 30. The payment is 112.625 + 30 = 142.625, passed as 142.63 to steps 3 and 4.
			fiskalizacija.Fiskalizacija(1, "1", "0", "1", "", 0, 0, 0, "G", 0, false);
			fiskalizacija.Fiskalizacija(2, "1", "0", "1", "Жолт кашкавал", 18, 450.5f, 0.25f, "G", 0, true);
			fiskalizacija.Fiskalizacija(2, "1", "0", "1", "Леб", 5, 30, 1, "G", 0, false);
			fiskalizacija.Fiskalizacija(3, "1", "0", "1", "", 0, 0, 0, "G", 142.63f, false);
			fiskalizacija.Fiskalizacija(4, "1", "0", "1", "", 0, 0, 0, "G", 142.63f, false);
		}

		[Fact]
		public void Smetka01VoLatinicaSoDanocniBukviIDomasenProizvodStigaDoPecatacot()
		{
			Makedonski(() =>
			{
				CFiskalizacija fiskalizacija = new CFiskalizacija("01", FiskalenFolder, true, true);
				Smetka(fiskalizacija);
				// Under mk-MK the amounts still carry a decimal point, with two decimals for the
				// price and three for the quantity. The domestic item gets an "@" after its tab,
				// and Ж and ш come out as @ and { in the Latin text.
				Assert.Equal(Bajti("\"01,000000,1\r\n",
					"#1@olt ka{kaval\t@", 192, "450.50*0.250\r\n",
					"$1Leb\t", 193, "30.00*1.000\r\n",
					"%5\t\r\n",
					"&8\r\n"), Komandi("pf500.in"));

				// This only checks that, after step 5, the log entry holding the closing command
				// also holds the receipt's header line.
				fiskalizacija.Fiskalizacija(5, "1", "0", "1", "", 0, 0, 0, "G", 0, false);
				Assert.Contains("\"01,000000,1", Dnevnik("&8"));
			});
		}

		[Fact]
		public void Smetka04VoKirilica1251SoDanocniBukviZaDomasenProizvod()
		{
			Smetka(new CFiskalizacija("04", FiskalenFolder, true, true));

			// Type "04" writes smetka.txt and starts its sequence at a space. It pads the operator
			// to four digits and writes the names as single-byte codes instead of Latin letters;
			// the domestic item gets no separate "@".
			Assert.Equal(Bajti(" 01,0000,1\r\n",
				"!1", 0xC6, 0xEE, 0xEB, 0xF2, " ", 0xEA, 0xE0, 0xF8, 0xEA, 0xE0, 0xE2, 0xE0, 0xEB, "\t", 194, "450.50*0.250\r\n",
				"\"1", 0xCB, 0xE5, 0xE1, "\t", 66, "30.00*1.000\r\n",
				"#5\t\r\n",
				"$8\r\n"), Komandi("smetka.txt"));
		}

		[Fact]
		public void SifraNaOperatorotSoDveCifriVoCetiriCifri()
		{
			// Both types pad operator "12" to "0012". Step 4 straight after step 1 gives a receipt
			// with only a header and a closing line.
			foreach (string tip in new[] { "04", "11" })
			{
				CFiskalizacija fiskalizacija = new CFiskalizacija(tip, FiskalenFolder, false, true);
				fiskalizacija.Fiskalizacija(1, "1", "12", "1", "", 0, 0, 0, "G", 0, false);
				fiskalizacija.Fiskalizacija(4, "1", "12", "1", "", 0, 0, 0, "G", 0, false);
				Assert.Equal(Bajti(" 01,0012,1\r\n", "!8\r\n"), Komandi("smetka.txt"));
			}
		}

		[Fact]
		public void StornoSoPozitivnaKolicinaBezOznakaKogaDomasniteNeSeVkluceni()
		{
			// With the third constructor argument false, the domestic item at the next lines gets
			// no "@", and its quantity of -2 is written as 2.000.
			CFiskalizacija fiskalizacija = new CFiskalizacija("01", FiskalenFolder, false, true);
			fiskalizacija.Storniranje(1, "1", "0", "1", "", 0, 0, 0, "G", 0, false);
			fiskalizacija.Storniranje(2, "1", "0", "1", "Сирење", 5, 320, -2, "G", 0, true);
			fiskalizacija.Storniranje(3, "1", "0", "1", "", 0, 0, 0, "G", 640, false);
			fiskalizacija.Storniranje(4, "1", "0", "1", "", 0, 0, 0, "G", 640, false);

			// The storno header carries "U" and the closing line writes "V" instead of "8"; Сирење
			// comes out as Sirewe.
			Assert.Equal(Bajti("\"U1,000000,1\r\n", "#1Sirewe\t", 193, "320.00*2.000\r\n", "$5\t\r\n", "%V\r\n"), Komandi("pf500.in"));

			// The second storno keeps counting from '&'. Here operator "5" is written as given,
			// without padding to six digits.
			fiskalizacija.Storniranje(1, "1", "5", "1", "", 0, 0, 0, "G", 0, false);
			fiskalizacija.Storniranje(4, "1", "5", "1", "", 0, 0, 0, "G", 0, false);
			Assert.Equal(Bajti("&U1,5,1\r\n", "'V\r\n"), Komandi("pf500.in"));

			// Type "06" writes a fixed-width line to body.exm, with the name upper-cased and
			// padded and the price and quantity zero-padded.
			fiskalizacija = new CFiskalizacija("06", FiskalenFolder, false, true);
			fiskalizacija.Storniranje(1, "1", "0", "1", "", 0, 0, 0, "G", 0, false);
			fiskalizacija.Storniranje(2, "1", "0", "1", "Леб", 5, 30, 1, "G", 0, false);
			fiskalizacija.Storniranje(4, "1", "0", "1", "", 0, 0, 0, "G", 0, false);
			Assert.Equal(Bajti("LEB           \r\n2 2 0000030.00 001.000\r\n"), Komandi("body.exm"));
		}

		[Fact]
		public void StornoNaDaisyBezPritisnatiKopcinjaNeSeIsprakja()
		{
			// A Windows Forms timer ticks on the UI thread's message loop, which keeps running
			// while a modal question is shown, so each tick can answer "No" on every open
			// frmIzlez.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Accounting.frmIzlez prasanje in Application.OpenForms.OfType<Accounting.frmIzlez>().ToArray())
					prasanje.btnNe.PerformClick();
			};
			timer.Start();
			CFiskalizacija fiskalizacija = new CFiskalizacija("03", FiskalenFolder, false, true);
			// Declining the question cancels the storno with OperationCanceledException, and
			// items.txt is not written at all.
			Assert.Throws<OperationCanceledException>(() => fiskalizacija.Storniranje(1, "1", "0", "1", "", 0, 0, 0, "G", 0, false));
			timer.Stop();
			Assert.False(File.Exists(FiskalenFolder + "\\items.txt"));
		}

		[Fact]
		public void DolgoImeVoDvaRedaINultaStapkaBezKolicinaASekvencataPo127OdNovoOd33()
		{
			CFiskalizacija fiskalizacija = new CFiskalizacija("01", FiskalenFolder, false, true);
			// Rate 0 with quantity 0 writes only the price, "99.90", without "*quantity". The
			// 28-character name is split over two lines: 25 characters, then the rest padded with
			// spaces.
			fiskalizacija.Fiskalizacija(1, "1", "0", "1", "", 0, 0, 0, "G", 0, false);
			fiskalizacija.Fiskalizacija(2, "1", "0", "1", "Чоколадо со лешници и бадеми", 0, 99.9f, 0, "G", 0, false);
			// Steps 1 and 2 used sequence characters 34 and 35, so these 92 payment steps take 36
			// through 127, and the closing step wraps round to 33.
			for (int i = 36; i <= 127; i++)
				fiskalizacija.Fiskalizacija(3, "1", "0", "1", "", 0, 0, 0, "G", 99.9f, false);
			fiskalizacija.Fiskalizacija(4, "1", "0", "1", "", 0, 0, 0, "G", 99.9f, false);

			byte[] komandi = Komandi("pf500.in");
			byte[] pocetok = Bajti("\"01,000000,1\r\n", "#1^okolado so le{nici i bad\nemi                      \t", 194, "99.90\r\n");
			Assert.Equal(pocetok, komandi.Take(pocetok.Length));
			// The last 9 bytes are 127 and "5\t\r\n" from the final payment, then 33 and "8\r\n"
			// from the closing line.
			Assert.Equal(Bajti(127, "5\t\r\n", 33, "8\r\n"), komandi.Skip(komandi.Length - 9));
		}

		[Fact]
		public void DnevniIzvestaiZiX()
		{
			// Type "01" writes "E" for the report with reset and "E2" for the one without, each
			// after a sequence character; type "12" writes "Z" and "X" to Razvigorec.txt.
			new CIzvestajSONuliranje("01", FiskalenFolder).IzvestajSONuliranje();
			Assert.Equal(Bajti("!E\r\n"), Komandi("pf500.in"));

			new CIzvestajBEZNuliranje("01", FiskalenFolder).IzvestajBEZNuliranje();
			Assert.Equal(Bajti("\"E2\r\n"), Komandi("pf500.in"));

			new CIzvestajSONuliranje("12", FiskalenFolder).IzvestajSONuliranje();
			Assert.Equal(Bajti("#Z\r\n"), Komandi("Razvigorec.txt"));

			new CIzvestajBEZNuliranje("12", FiskalenFolder).IzvestajBEZNuliranje();
			Assert.Equal(Bajti("#X\r\n"), Komandi("Razvigorec.txt"));
			Assert.Contains("=== Razvigorec.exe", Dnevnik("#X\r\n"));
		}

		[Fact]
		public void PeriodicniIzvestaiSoDatumiDDMMGG()
		{
			// Dates go out as ddMMyy: 5 March 2009 is 050309 and 28 November 2010 is 281110. They
			// are joined by a comma for type "01" and a semicolon for "12".
			DateTime od = new DateTime(2009, 3, 5), doDatum = new DateTime(2010, 11, 28);

			new CSkratenFinanskiIzvestaj("01", FiskalenFolder).SkratenFinansiski(od, doDatum);
			Assert.Equal(Bajti("!O050309,281110\r\n"), Komandi("pf500.in"));

			new CDetalenFinansiskiIzvestaj("01", FiskalenFolder).DetalenFinansiski(od, doDatum);
			Assert.Equal(Bajti("!I050309,281110\r\n"), Komandi("pf500.in"));

			new CSkratenFinanskiIzvestaj("12", FiskalenFolder).SkratenFinansiski(od, doDatum);
			Assert.Equal(Bajti("#P050309;281110\r\n"), Komandi("Razvigorec.txt"));

			new CDetalenFinansiskiIzvestaj("12", FiskalenFolder).DetalenFinansiski(od, doDatum);
			Assert.Equal(Bajti("#D050309;281110\r\n"), Komandi("Razvigorec.txt"));
		}

		[Fact]
		public void PromenaNaDatum()
		{
			Makedonski(() =>
			{
				// Even under mk-MK the date and time are written as 05-03-09 07:08:09.
				new CFiscalPromenaNaDatum("01", FiskalenFolder).PromenaNaDatum(new DateTime(2009, 3, 5), new DateTime(2009, 3, 5, 7, 8, 9));
				Assert.Equal(Bajti("!=05-03-09 07:08:09\r\n"), Komandi("pf500.in"));
			});

			new CPromenaNaDatum("01", FiskalenFolder).PromenaNaDatum();
			// CPromenaNaDatum writes only a UTF-8 byte-order mark and a newline.
			Assert.Equal(Bajti(0xEF, 0xBB, 0xBF, Environment.NewLine), Komandi("pf500.in"));
		}

		[Fact]
		public void NepoznatTipNeZapisuvaNistoAIzvestajotJaKazuvaPorakata()
		{
			string[] datoteki = Directory.GetFiles(FiskalenFolder);
			// With the unknown type "09", none of the five steps changes the list of files in the
			// fiscal folder.
			CFiskalizacija fiskalizacija = new CFiskalizacija("09", FiskalenFolder, true, true);
			for (int parametar = 1; parametar <= 5; parametar++)
				fiskalizacija.Fiskalizacija(parametar, "1", "0", "1", "Леб", 5, 30, 1, "G", 30, false);
			Assert.Equal(datoteki, Directory.GetFiles(FiskalenFolder));

			string naslov = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// The message box is found by its runtime type name. Its title is kept for the
				// assertion, and closing it lets the report call return.
				Form poraka = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
				if (poraka == null) return;
				naslov = poraka.Text;
				poraka.Close();
			};
			timer.Start();
			new CIzvestajSONuliranje("09", FiskalenFolder).IzvestajSONuliranje();
			timer.Stop();
			Assert.Equal("Информација", naslov);
			Assert.Equal(datoteki, Directory.GetFiles(FiskalenFolder));
		}
	}
}
