// Stand-in for the fiscal printers' driver programs (fiscal32.exe, david32.exe, online.exe, VIVO/vivo.exe,
// amc100f.exe, BravoPrint.exe, SY50_PC.exe, Razvigorec.exe): the printer is a device and is not here.
// Copied into the fiscal folder under each driver name; it reads the command file that the program wrote
// and appends it to the journal dnevnik.txt in that folder, as the printer would print it.
using System;
using System.IO;
using System.Text;

namespace FiskalenPrinter
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string exe = typeof(Program).Assembly.Location;
			string ime = Path.GetFileName(exe.Replace('\\', '/'));
			string vreme = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
			using (FileStream dnevnik = new FileStream(Path.Combine(Path.GetDirectoryName(exe), "dnevnik.txt"), FileMode.Append))
			{
				string file = null;
				foreach (string arg in args)
					file = file ?? NajdiDatoteka(arg);
				// A driver started without a file reads the command file that was written last in its folder.
				if (file == null)
					foreach (FileInfo info in new DirectoryInfo(Path.GetDirectoryName(exe)).GetFiles())
						if (info.Name != "dnevnik.txt" && info.Extension.ToLower() != ".exe" && info.Extension.ToLower() != ".ini"
							&& (file == null || info.LastWriteTimeUtc > File.GetLastWriteTimeUtc(file)))
							file = info.FullName;
				Zapisi(dnevnik, "=== " + ime + " " + string.Join(" ", args) + " " + vreme + "\n");
				if (file != null)
				{
					byte[] komandi = File.ReadAllBytes(file);
					dnevnik.Write(komandi, 0, komandi.Length);
					Zapisi(dnevnik, "\n");
				}
			}
			return 0;
		}

		private static void Zapisi(FileStream dnevnik, string tekst)
		{
			byte[] bajti = Encoding.UTF8.GetBytes(tekst);
			dnevnik.Write(bajti, 0, bajti.Length);
		}

		// The program writes "folder" + @"\name"; on Linux that is a file named "\name" in the folder,
		// and the backslash is lost on the way to the arguments.
		private static string NajdiDatoteka(string arg)
		{
			if (File.Exists(arg))
				return arg;
			string folder = Path.GetDirectoryName(arg.Replace('\\', '/'));
			string name = Path.GetFileName(arg.Replace('\\', '/'));
			if (string.IsNullOrEmpty(folder))
				folder = ".";
			string soKosaCrta = Path.Combine(folder, "\\" + name);
			return File.Exists(soKosaCrta) ? soKosaCrta : null;
		}
	}
}
