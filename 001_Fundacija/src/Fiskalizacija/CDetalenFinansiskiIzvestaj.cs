/*
 * Sends a detailed financial report request for a date range to a fiscal printer. It writes a
 * one-line command file and then launches the printer's driver program on that file. The
 * constructor fixes the printer type and the folder used for every file. DetalenFinansiski picks a
 * branch by type, copies the driver executable and its ini from the application's Driver folder
 * when they are missing, and opens the command file through NewStreamWriter. It then writes the
 * two dates and starts the driver without waiting. For types "01", "10" and "11", a per-instance
 * sequence character leads the record and advances on each call.
 */
#region

using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

using ObjectX;
using ObjectX.LicenseManager;
using ObjectX.IServices;
using ObjectX.IServices.MultiLang;
using ObjectX.Services;

#endregion

namespace evveVio.Fiskalizacija
{
	public class CDetalenFinansiskiIzvestaj
	{
		private string m_tipFiskalenPrinter;
		private string m_pathFiskalenPrinter;

		/// <summary>
		/// Both writers wrap the same file stream, so text written through sw must be flushed
		/// before bw writes, or the buffered text would land after the binary bytes.
		/// </summary>
		private StreamWriter sw;
		private BinaryWriter bw;

		/// <summary>
		/// Holds the last sequence value used; starting at 32 makes the first Sequenca call yield
		/// 33.
		/// </summary>
		private int m_Sequenca = 32;

		private string filePath = "";
		private bool m_IsLicenced = false;

		
		public CDetalenFinansiskiIzvestaj(string tipFiskalenPrinter, string pathFiskalenPrinter)
		{
			m_tipFiskalenPrinter = tipFiskalenPrinter;
			m_pathFiskalenPrinter = pathFiskalenPrinter;
			filePath = m_pathFiskalenPrinter;
			m_IsLicenced = LicenseCheker.isLicenseEx();
		}

		public void NewStreamWriter(string fiscalFile)
		{
			// Append is false, so an existing command file is overwritten; UTF8Encoding(false)
			// writes no byte-order mark, so the file starts directly with the command bytes.
			sw = new StreamWriter(filePath + fiscalFile, false, new UTF8Encoding(false));
			bw = new BinaryWriter(sw.BaseStream);   
		}
			
		public void DetalenFinansiski(DateTime pocetenDatum, DateTime kraenDatum)
		{
			Byte cCR = 13;                // Character = CR
			Byte cLF = 10;                // Character = LF

			switch (m_tipFiskalenPrinter)
			{
				case "01":
				{
					string fiscalFile = filePath + "fiscal32.exe";
					string fiscalFile1 = filePath + "fiskal.ini";
					// Driver files are copied only when absent, so a copy already in the printer
					// folder is kept as it is.
					if (!File.Exists(fiscalFile))
						File.Copy(Application.StartupPath + "\\Driver\\fiscal32.exe", filePath + "fiscal32.exe");
					if (!File.Exists(fiscalFile1))
						File.Copy(Application.StartupPath + "\\Driver\\fiskal.ini", filePath + "fiskal.ini");

					NewStreamWriter("\\pf500.in");
							
					string d;					
					string m;					
					string g;					

					string d1;					
					string m1;					
					string g1;
					
					// Adding 100 and dropping the first digit pads to two digits: day 5 gives
					// "105", then "05".
					d = (100 + pocetenDatum.Day).ToString().Substring(1, 2);
					m = (100 + pocetenDatum.Month).ToString().Substring(1, 2);
					// The year keeps its last two digits the same way: 2024 gives "12024", and the
					// characters at positions 3 and 4 give "24".
					g = (10000 + pocetenDatum.Year).ToString().Substring(3, 2);

					d1 = (100 + kraenDatum.Day).ToString().Substring(1, 2);
					m1 = (100 + kraenDatum.Month).ToString().Substring(1, 2);
					g1 = (10000 + kraenDatum.Year).ToString().Substring(3, 2);					

					// Advances the sequence before writing it, so repeated calls on one instance
					// send 33, 34 and so on up to 127, then 33 again.
					m_Sequenca = Sequenca(m_Sequenca);
			
					// The record is sequence char, command letter, start ddmmyy, comma, end
					// ddmmyy, CR LF; for 1 to 31 March 2024 with sequence 33 it reads
					// "!I010324,310324" then CR LF, and values 33 to 127 are ASCII, so each char
					// is one byte.
					bw.Write(Convert.ToChar(m_Sequenca));
					bw.Write('I');
					bw.Write(d.ToCharArray());
					bw.Write(m.ToCharArray());
					bw.Write(g.ToCharArray());
					bw.Write(",".ToCharArray());
					bw.Write(d1.ToCharArray());
					bw.Write(m1.ToCharArray());
					bw.Write(g1.ToCharArray());				 
					bw.Write(cCR);
					bw.Write(cLF);
					bw.Flush();
					// Closing bw also closes the shared stream, so the file is complete on disk
					// before the driver is started.
					bw.Close();

					System.Diagnostics.Process processFSumS = new System.Diagnostics.Process();
					processFSumS.StartInfo.FileName = filePath + "\\fiscal32.exe";
					processFSumS.StartInfo.Arguments = filePath + "\\pf500.in";
					// Start returns at once; the method neither waits for the driver nor checks
					// its exit code.
					processFSumS.Start();		
				}
					break;
				// Type "10" runs the same steps and writes the same record as type "01".
				case "10":
				{
					string fiscalFile = filePath + "fiscal32.exe";
					string fiscalFile1 = filePath + "fiskal.ini";
					if (!File.Exists(fiscalFile))
						File.Copy(Application.StartupPath + "\\Driver\\fiscal32.exe", filePath + "fiscal32.exe");
					if (!File.Exists(fiscalFile1))
						File.Copy(Application.StartupPath + "\\Driver\\fiskal.ini", filePath + "fiskal.ini");

					NewStreamWriter("\\pf500.in");
							
					string d;					
					string m;					
					string g;					

					string d1;					
					string m1;					
					string g1;
					
					d = (100 + pocetenDatum.Day).ToString().Substring(1, 2);
					m = (100 + pocetenDatum.Month).ToString().Substring(1, 2);
					g = (10000 + pocetenDatum.Year).ToString().Substring(3, 2);

					d1 = (100 + kraenDatum.Day).ToString().Substring(1, 2);
					m1 = (100 + kraenDatum.Month).ToString().Substring(1, 2);
					g1 = (10000 + kraenDatum.Year).ToString().Substring(3, 2);

					m_Sequenca = Sequenca(m_Sequenca);
			
					bw.Write(Convert.ToChar(m_Sequenca));
					bw.Write('I');
					bw.Write(d.ToCharArray());
					bw.Write(m.ToCharArray());
					bw.Write(g.ToCharArray());
					bw.Write(",".ToCharArray());
					bw.Write(d1.ToCharArray());
					bw.Write(m1.ToCharArray());
					bw.Write(g1.ToCharArray());				 
					bw.Write(cCR);
					bw.Write(cLF);
					bw.Flush();
					bw.Close();

					System.Diagnostics.Process processFSumS = new System.Diagnostics.Process();
					processFSumS.StartInfo.FileName = filePath + "\\fiscal32.exe";
					processFSumS.StartInfo.Arguments = filePath + "\\pf500.in";
					processFSumS.Start();		
				}
					break;
				case "11":
				{
					string fiscalFile = filePath + "david32.exe";
					string fiscalFile1 = filePath + "FISKAL.INI";
					if (!File.Exists(fiscalFile))
						File.Copy(Application.StartupPath + "\\Driver\\david32.exe", filePath + "david32.exe");
					if (!File.Exists(fiscalFile1))
						File.Copy(Application.StartupPath + "\\Driver\\FISKAL.INI", fiscalFile1);

					if (File.Exists(filePath + "\\smetka.txt"))
						File.Delete(filePath + "\\smetka.txt");

					NewStreamWriter("\\smetka.txt");
							
					string d;					
					string m;					
					string g;					

					string d1;					
					string m1;					
					string g1;
					
					d = (100 + pocetenDatum.Day).ToString().Substring(1, 2);
					m = (100 + pocetenDatum.Month).ToString().Substring(1, 2);
					g = (10000 + pocetenDatum.Year).ToString().Substring(3, 2);

					d1 = (100 + kraenDatum.Day).ToString().Substring(1, 2);
					m1 = (100 + kraenDatum.Month).ToString().Substring(1, 2);
					g1 = (10000 + kraenDatum.Year).ToString().Substring(3, 2);					

					m_Sequenca = Sequenca(m_Sequenca);
			
					bw.Write(Convert.ToChar(m_Sequenca));
					// This driver gets '^' as the command character in place of 'I'; the rest of
					// the record matches type "01".
					bw.Write('^');
					bw.Write(d.ToCharArray());
					bw.Write(m.ToCharArray());
					bw.Write(g.ToCharArray());
					bw.Write(",".ToCharArray());
					bw.Write(d1.ToCharArray());
					bw.Write(m1.ToCharArray());
					bw.Write(g1.ToCharArray());				 
					bw.Write(cCR);
					bw.Write(cLF);
					bw.Flush();
					bw.Close();

					System.Diagnostics.Process processFSumS = new System.Diagnostics.Process();
					processFSumS.StartInfo.FileName = filePath + "\\david32.exe";
					processFSumS.StartInfo.Arguments = filePath + "\\smetka.txt";
					processFSumS.Start();

				}
					break;
				case "12":
				{
					string fiscalFile = filePath + "Razvigorec.exe";
					string fiscalFile1 = filePath + "Razvigorec.INI";
					if (!File.Exists(fiscalFile))
						File.Copy(Application.StartupPath + "\\Driver\\Razvigorec.exe", filePath + "Razvigorec.exe");
					if (!File.Exists(fiscalFile1))
						File.Copy(Application.StartupPath + "\\Driver\\Razvigorec.INI", fiscalFile1);

					if (File.Exists(filePath + "\\Razvigorec.txt"))
						File.Delete(filePath + "\\Razvigorec.txt");

					NewStreamWriter("\\Razvigorec.txt");
							
					string d;					
					string m;					
					string g;					

					string d1;					
					string m1;					
					string g1;
					
					d = (100 + pocetenDatum.Day).ToString().Substring(1, 2);
					m = (100 + pocetenDatum.Month).ToString().Substring(1, 2);
					g = (10000 + pocetenDatum.Year).ToString().Substring(3, 2);

					d1 = (100 + kraenDatum.Day).ToString().Substring(1, 2);
					m1 = (100 + kraenDatum.Month).ToString().Substring(1, 2);
					g1 = (10000 + kraenDatum.Year).ToString().Substring(3, 2);

					// The "#D" prefix goes through the buffered sw and is flushed here so it
					// precedes the date bytes written by bw.
					sw.Write("#D");
					sw.Flush();

					// No sequence character is written for this type: the record is "#D", start
					// ddmmyy, semicolon, end ddmmyy, CR LF, for example "#D010324;310324".
					bw.Write(d.ToCharArray());
					bw.Write(m.ToCharArray());
					bw.Write(g.ToCharArray());
					bw.Write(";".ToCharArray());
					bw.Write(d1.ToCharArray());
					bw.Write(m1.ToCharArray());
					bw.Write(g1.ToCharArray());				 
					bw.Write(cCR);
					bw.Write(cLF);
					bw.Flush();
					bw.Close();

					System.Diagnostics.Process processFSumS = new System.Diagnostics.Process();
					processFSumS.StartInfo.FileName = filePath + "\\Razvigorec.exe";
					// No arguments are set, so the driver is started without being given the path
					// of Razvigorec.txt.
					processFSumS.Start();
				}
					break;
				default:
				{
					// Any other printer type writes nothing and only shows a localized information
					// message.
					MessageBox.Show(Lang.GetString("messCommandButton"), Lang.GetString("messInformation"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
					break;
			}

		}

		/// <summary>
		/// Returns seq + 1, wrapping any result above 127 to 33, so 40 gives 41 and 127 gives 33.
		/// </summary>
		int Sequenca(int seq)
		{
			seq++;
			if (seq>127)
			{
				seq = 33;
 			}      
	
			return seq;
		}

		/// <summary>
		/// Exposes the licence flag set in the constructor; the setter can replace the checked
		/// result.
		/// </summary>
		public bool IsLicenced
		{
			get
			{
				return m_IsLicenced;
			}
			set
			{
				m_IsLicenced = value;
			}
		}
	}
}
