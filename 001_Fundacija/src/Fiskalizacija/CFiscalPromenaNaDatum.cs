/*
 * Sets the fiscal printer's date and time by writing a one-line command file into the printer's
 * folder and starting a driver program on it. The constructor stores the printer type code and
 * folder and records a license check. PromenaNaDatum then picks a branch by the type code. Each
 * supported branch copies fiscal32.exe and fiskal.ini from the application's Driver folder when
 * they are missing, and opens pf500.in through NewStreamWriter. It writes a character from
 * Sequenca, '=', the date as dd-MM-yy and the time as HH:mm:ss, closes the file and starts the
 * driver with the file path as argument. Unknown type codes only show a localized message.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using ObjectX.LicenseManager;
using ObjectX.IServices;
using MultiLang = ObjectX.IServices.MultiLang;

namespace evveVio.Fiskalizacija
{
    public class CFiscalPromenaNaDatum
    {
        /// <summary>
        /// Printer type code; PromenaNaDatum matches it against "01", "10", "13" and "14" and
        /// treats anything else as unsupported.
        /// </summary>
        string m_tipFiskalenPrinter;
        /// <summary>
        /// Printer folder; the constructor copies it into filePath, which every path in the class
        /// is built on by plain string concatenation with no separator added.
        /// </summary>
        string m_pathFiskalenPrinter;

        /// <summary>
        /// sw and bw are recreated by every NewStreamWriter call and share one file stream, so
        /// closing bw also closes the stream under sw.
        /// </summary>
        private StreamWriter sw;
        private BinaryWriter bw;
        /// <summary>
        /// Last sequence value used; Sequenca advances it before each command, so the first command
        /// this instance sends carries 33.
        /// </summary>
        private int m_Sequenca = 32;
        string filePath = "";
        bool m_IsLicenced = false;


        public CFiscalPromenaNaDatum(string tipFiskalenPrinter, string pathFiskalenPrinter)
        {
            m_tipFiskalenPrinter = tipFiskalenPrinter;
            m_pathFiskalenPrinter = pathFiskalenPrinter;

            filePath = m_pathFiskalenPrinter;

            // Evaluated once per instance; IsLicenced returns this value unless a caller sets it.
            m_IsLicenced = LicenseCheker.isLicenseEx();
        }


        /// <summary>
        /// fiscalFile is appended to filePath as given, so "\pf500.in" yields the folder followed
        /// by "\pf500.in". The append flag false replaces any earlier command file. The command
        /// bytes are written through bw straight into the StreamWriter's underlying stream.
        /// </summary>
        public void NewStreamWriter(string fiscalFile)
        {
            sw = new StreamWriter(filePath + fiscalFile, false, Encoding.UTF8);
            bw = new BinaryWriter(sw.BaseStream);
        }

        public void PromenaNaDatum(DateTime datum,DateTime vreme)
        {
            // CR LF end the command line in the "01" and "10" branches; the "13"/"14" branch ends
            // it with a tab instead.
            byte CR = 13;
            byte LF = 10;

            switch (m_tipFiskalenPrinter)
            {
                case "01"://  ECR - PF500

                    string copyFile = filePath + "fiscal32.exe";
                    string copOFile = filePath + "fiskal.ini";

                    // Driver files are copied only when absent, so a copy already in the printer
                    // folder is kept as it is.
                    if (!File.Exists(copyFile))
                        File.Copy(Application.StartupPath + "\\Driver\\fiscal32.exe", filePath + "fiscal32.exe");

                    if (!File.Exists(copOFile))
                        File.Copy(Application.StartupPath + "\\Driver\\fiskal.ini", filePath + "fiskal.ini");


                    NewStreamWriter(@"\pf500.in");//F32.in

                    // Adding 100 and dropping the first digit zero-pads to two digits: day 7 gives
                    // "107" and keeps "07", month 12 gives "112" and keeps "12".
                    string den = (100 + datum.Day).ToString().Substring(1, 2);
                    string mesec = (100 + datum.Month).ToString().Substring(1, 2);
                    // Adding 10000 gives a five-digit string whose characters 3 and 4 are the
                    // year's last two digits: 1234 gives "11234" and keeps "34".
                    string godina = (10000 + datum.Year).ToString().Substring(3, 2);

                    m_Sequenca = Sequenca(m_Sequenca);

                    // Record layout: sequence char, '=', dd-MM-yy, space, HH:mm:ss, CR LF. The
                    // sequence value stays between 33 and 127, so each char becomes one byte in
                    // BinaryWriter's default UTF-8.
                    bw.Write((char)m_Sequenca);
                    bw.Write((char)61);//=
                    bw.Write(den.ToCharArray());
                    bw.Write("-".ToCharArray());
                    bw.Write(mesec.ToCharArray());
                    bw.Write("-".ToCharArray());
                    bw.Write(godina.ToCharArray());
                    bw.Write(" ".ToCharArray());
                    // The ':' in a custom format is the culture's time separator, so the invariant
                    // culture keeps it a colon on any regional setting.
                    bw.Write(vreme.ToString("HH:mm:ss", CultureInfo.InvariantCulture).ToCharArray());
                    bw.Write(CR);  //13
                    bw.Write(LF); //10

                    bw.Flush();
                    // Flushing and closing before the driver starts puts the whole command on disk
                    // first.
                    bw.Close();

                    Process proces = new Process();
                    proces.StartInfo.FileName = filePath + "\\fiscal32.exe";
                    proces.StartInfo.Arguments = filePath + "\\pf500.in";
                    // Started without waiting or disposing, so the method returns while the driver
                    // may still run.
                    proces.Start();



                    break;

                case "10":	//PF505      

                    string copyFileP5 = filePath + "fiscal32.exe";
                    string copOFileP5 = filePath + "fiskal.ini";

                    if (!File.Exists(copyFileP5))
                        File.Copy(Application.StartupPath + "\\Driver\\fiscal32.exe", filePath + "fiscal32.exe");

                    if (!File.Exists(copOFileP5))
                        File.Copy(Application.StartupPath + "\\Driver\\fiskal.ini", filePath + "fiskal.ini");


                    NewStreamWriter(@"\pf500.in");//F32.in

                    // Same zero-padding as in the "01" branch; den, mesec and godina reuse that
                    // case's variables.
                    den = (100 + datum.Day).ToString().Substring(1, 2);
                    mesec = (100 + datum.Month).ToString().Substring(1, 2);
                    godina = (10000 + datum.Year).ToString().Substring(3, 2);

                    m_Sequenca = Sequenca(m_Sequenca);

                    bw.Write((char)m_Sequenca);
                    bw.Write((char)61);//=
                    bw.Write(den.ToCharArray());
                    bw.Write("-".ToCharArray());
                    bw.Write(mesec.ToCharArray());
                    bw.Write("-".ToCharArray());
                    bw.Write(godina.ToCharArray());
                    bw.Write(" ".ToCharArray());
                    bw.Write(vreme.ToString("HH:mm:ss", CultureInfo.InvariantCulture).ToCharArray());
                    bw.Write(CR);  //13
                    bw.Write(LF); //10

                    bw.Flush();
                    bw.Close();

                    Process prPF505 = new Process();
                    prPF505.StartInfo.FileName = filePath + "\\fiscal32.exe";
                    prPF505.StartInfo.Arguments = filePath + "\\pf500.in";
                    prPF505.Start();


                    break;

                // Both type codes share this branch.
                case "13":	//PF735
                case "14":	//PF715

                    string copyFileP715 = filePath + "fiscal32.exe";
                    string copOFileP715 = filePath + "fiskal.ini";

                    if (!File.Exists(copyFileP715))
                        File.Copy(Application.StartupPath + "\\Driver\\fiscal32.exe", filePath + "fiscal32.exe");

                    if (!File.Exists(copOFileP715))
                        File.Copy(Application.StartupPath + "\\Driver\\fiskal.ini", filePath + "fiskal.ini");


                    NewStreamWriter(@"\pf500.in");//F32.in

                    den = (100 + datum.Day).ToString().Substring(1, 2);
                    mesec = (100 + datum.Month).ToString().Substring(1, 2);
                    godina = (10000 + datum.Year).ToString().Substring(3, 2);

                    m_Sequenca = Sequenca(m_Sequenca);

                    bw.Write((char)m_Sequenca);
                    bw.Write((char)61);//=
                    bw.Write(den.ToCharArray());
                    bw.Write("-".ToCharArray());
                    bw.Write(mesec.ToCharArray());
                    bw.Write("-".ToCharArray());
                    bw.Write(godina.ToCharArray());
                    bw.Write(" ".ToCharArray());
                    bw.Write(vreme.ToString("HH:mm:ss", CultureInfo.InvariantCulture).ToCharArray());
                    // This record ends in a single tab, not CR LF.
                    bw.Write((char)9); // tab

                    bw.Flush();
                    bw.Close();

                    Process prpf715 = new Process();
                    prpf715.StartInfo.FileName = filePath + "\\fiscal32.exe";
                    prpf715.StartInfo.Arguments = filePath + "\\pf500.in";
                    prpf715.Start();
                    // Only this branch blocks until the driver exits.
                    prpf715.WaitForExit();



                    break;
                default:
                    // Type codes without a branch write no file and start no driver; the user only
                    // sees a localized notice.
                    MessageBox.Show(MultiLang.Lang.GetString("messCommandButton"), MultiLang.Lang.GetString("messInformation"),
                     MessageBoxButtons.OK, MessageBoxIcon.Information);

                    break;
            }//end - switch
        }



        /// <summary>
        /// Returns seq + 1, wrapping to 33 once the result would exceed 127: 126 gives 127, 127
        /// gives 33. Every value written therefore lies in 33..127.
        /// </summary>
        private int Sequenca(int seq)
        {
            seq = seq + 1;
            if (seq > 127)
                seq = 33;
            return (seq);
        }//function Sequenca


        /// <summary>
        /// Reports the license result captured in the constructor; the setter replaces it for this
        /// instance only.
        /// </summary>
        public bool IsLicenced
        {
            get { return m_IsLicenced; }
            set { m_IsLicenced = value; }
        }
    }//end - public class CFiscalPromenaNaDatum
}
