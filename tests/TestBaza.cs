using System;
using System.IO;
using System.Threading;
using evveVio.SQLConnection;
using Xunit;

// The database path is one setting of the program: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Smetkovodstvo.Tests
{
	/// <summary>
	/// Each test gets a new database and a fiscal folder with the printer stand-in, in a temporary folder.
	/// </summary>
	public abstract class TestBaza : IDisposable
	{
		protected readonly string Folder;
		protected readonly string FiskalenFolder;

		protected TestBaza()
		{
			Folder = Path.Combine(Path.GetTempPath(), "smetkovodstvo-" + Guid.NewGuid().ToString("N"));
			// The trailing "/" is there because paths are joined to this folder by plain string
			// concatenation.
			FiskalenFolder = Path.Combine(Folder, "fiskal") + "/";
			Directory.CreateDirectory(Path.Combine(FiskalenFolder, "VIVO"));
			string printer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fiskal");
			foreach (string drajver in Directory.GetFiles(printer, "*", SearchOption.AllDirectories))
				File.Copy(drajver, FiskalenFolder + drajver.Substring(printer.Length + 1));
			CSQLKonekcija.PatekaNaBaza = Path.Combine(Folder, "test.db");
			Program.RegistrirajUslugi();
			CSQLKonekcija.Izvrsi("UPDATE Konfiguracija SET Vrednost = @p0 WHERE Kluc = 'FISCPATH'", FiskalenFolder);
		}

		/// <summary>The bytes of a command file that the program wrote as folder + @"\name".</summary>
		protected byte[] Komandi(string ime)
		{
			// The path is built the same way the program builds it, so the same file is found.
			return File.ReadAllBytes(FiskalenFolder + "\\" + ime);
		}

		/// <summary>The stand-in's journal, once the driver started in the background has written it.</summary>
		protected string Dnevnik(string sodrzi)
		{
			string dnevnik = FiskalenFolder + "dnevnik.txt";
			// This polls for up to 100 × 100 ms, about 10 seconds. After that it returns whatever
			// was written, or "".
			for (int i = 0; i < 100; i++)
			{
				if (File.Exists(dnevnik))
				{
					string tekst = File.ReadAllText(dnevnik);
					if (tekst.Contains(sodrzi)) return tekst;
				}
				Thread.Sleep(100);
			}
			return File.Exists(dnevnik) ? File.ReadAllText(dnevnik) : "";
		}

		public void Dispose()
		{
			// Files still in use must not fail the test.
			try { Directory.Delete(Folder, true); } catch (IOException) { }
		}
	}
}
