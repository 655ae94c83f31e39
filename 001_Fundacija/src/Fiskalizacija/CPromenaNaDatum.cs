/*
 * Starts the fiscal printer driver on a command file that holds only a line break: PromenaNaDatum
 * writes pf500.in into the printer folder, closes it and launches fiscal32.exe on it without
 * waiting.
 */
#region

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
	public class CPromenaNaDatum
	{
		private string m_tipFiskalenPrinter;
		private string m_pathFiskalenPrinter;

		private StreamWriter sw;
		private BinaryWriter bw;

		private int m_Sequenca = 33;

		private string filePath = "";

		
		public CPromenaNaDatum(string tipFiskalenPrinter, string pathFiskalenPrinter)
		{
			m_tipFiskalenPrinter = tipFiskalenPrinter;
			m_pathFiskalenPrinter = pathFiskalenPrinter;
			filePath = m_pathFiskalenPrinter;
		}

		public void NewStreamWriter(string fiscalFile)
		{
			// Encoding.UTF8 emits a byte-order mark, so the file holds those three bytes before
			// the line break.
			sw = new StreamWriter(filePath + fiscalFile, false, Encoding.UTF8);
			bw = new BinaryWriter(sw.BaseStream);   
		}

		public void PromenaNaDatum()
		{
			NewStreamWriter("\\pf500.in");
			sw.WriteLine();
			sw.Flush();
			sw.Close();

			System.Diagnostics.Process processProm = new System.Diagnostics.Process();
			// The executable is not copied here, so fiscal32.exe has to be present in the printer
			// folder already.
			processProm.StartInfo.FileName = filePath + "\\fiscal32.exe";
			processProm.StartInfo.Arguments = filePath + "\\pf500.in";
			processProm.Start();
		}
		
		/// <summary>
		/// Returns seq + 1, wrapping values above 127 back to 33.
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
	}
}
