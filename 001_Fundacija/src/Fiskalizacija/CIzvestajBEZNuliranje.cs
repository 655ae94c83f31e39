/*
 * Sends one report command per call to a fiscal printer by writing a short command file and
 * starting the driver program for the printer type. The constructor stores the type code and
 * folder and records a license check. IzvestajBEZNuliranje then picks a branch by type code. "01",
 * "10" and "13"/"14" use fiscal32.exe with pf500.in, "11" uses david32.exe with smetka.txt and
 * "12" uses Razvigorec.exe with Razvigorec.txt. Each branch first copies its driver and ini from
 * the Driver folder when they are missing. All branches except "12" put a character from Sequenca
 * first, and only "13"/"14" waits for the driver to finish.
 */
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using ObjectX.LicenseManager;
using ObjectX.IServices;
using MultiLang = ObjectX.IServices.MultiLang;

namespace evveVio.Fiskalizacija
{
    public class CIzvestajBEZNuliranje
    {
        /// <summary>
        /// Printer type code that selects the driver branch; unlisted codes fall to the default
        /// notice.
        /// </summary>
        string m_tipFiskalenPrinter;
        string m_pathFiskalenPrinter;

        /// <summary>
        /// Both writers are replaced by each NewStreamWriter call and share one file stream;
        /// closing bw closes it for sw too.
        /// </summary>
        private StreamWriter sw;
        private BinaryWriter bw;
        /// <summary>
        /// Starts at 33, so the first command from this instance carries sequence 34.
        /// </summary>
        private int m_Sequenca = 33;
        string filePath = "";
        private bool m_IsLicenced = false;

        public CIzvestajBEZNuliranje(string tipFiskalenPrinter, string pathFiskalenPrinter)
        {
            m_tipFiskalenPrinter = tipFiskalenPrinter;
            m_pathFiskalenPrinter = pathFiskalenPrinter;

            filePath = m_pathFiskalenPrinter;

            // Queried once per instance; IsLicenced exposes the result.
            m_IsLicenced = LicenseCheker.isLicenseEx();
        }


        public void NewStreamWriter(string fiscalFile)
        {
            // UTF8Encoding(false) writes no byte-order mark, so flushing sw adds only the command
            // text; the "12" and "13"/"14" branches write their text through sw. The append flag
            // false replaces an existing file.
            sw = new StreamWriter(filePath + fiscalFile, false, new UTF8Encoding(false));
            bw = new BinaryWriter(sw.BaseStream);
        }

        public void IzvestajBEZNuliranje()
        {
            byte CR = 13;
            byte LF = 10;

            switch (m_tipFiskalenPrinter)
            {
                case "01"://  ECR - PF500
                    string copyFile = filePath + "fiscal32.exe";
                    string copOFile = filePath + "fiskal.ini";

                    if (!File.Exists(copyFile))
                        File.Copy(Application.StartupPath + "\\Driver\\fiscal32.exe", filePath + "fiscal32.exe");

                    if (!File.Exists(copOFile))
                        File.Copy(Application.StartupPath + "\\Driver\\fiskal.ini", filePath + "fiskal.ini");

                    // filePath is joined to "\pf500.in" by concatenation, as for every path here.
                    NewStreamWriter(@"\pf500.in");//F32.in

                    m_Sequenca = Sequenca(m_Sequenca);

                    // Command record: sequence char, 'E', '2', CR LF, each one byte since the
                    // sequence stays in 33..127.
                    bw.Write((char)m_Sequenca);
                    bw.Write((char)69);//E
                    bw.Write("2".ToCharArray());
                    bw.Write(CR);  //13
                    bw.Write(LF); //10

                    bw.Flush();
                    // Closing bw flushes and closes the shared stream before the driver is
                    // started.
                    bw.Close();

                    Process proces = new Process();
                    proces.StartInfo.FileName = filePath + "\\fiscal32.exe";
                    proces.StartInfo.Arguments = filePath + "\\pf500.in";
                    proces.Start();
                    // Dispose releases only the Process object; the driver keeps running and the
                    // method does not wait for it.
                    proces.Dispose();


                    break;

                case "10":	//PF505      

                    string copyFileP5 = filePath + "fiscal32.exe";
                    string copOFileP5 = filePath + "fiskal.ini";

                    if (!File.Exists(copyFileP5))
                        File.Copy(Application.StartupPath + "\\Driver\\fiscal32.exe", filePath + "fiscal32.exe");

                    if (!File.Exists(copOFileP5))
                        File.Copy(Application.StartupPath + "\\Driver\\fiskal.ini", filePath + "fiskal.ini");


                    NewStreamWriter(@"\pf500.in");//F32.in

                    // The counter is shared by all branches of this instance, so repeated calls
                    // keep advancing it.
                    m_Sequenca = Sequenca(m_Sequenca);

                    bw.Write((char)m_Sequenca);
                    bw.Write((char)69);//E
                    bw.Write("2".ToCharArray());
                    bw.Write(CR);  //13
                    bw.Write(LF); //10

                    bw.Flush();
                    bw.Close();

                    Process prPF505 = new Process();
                    prPF505.StartInfo.FileName = filePath + "\\fiscal32.exe";
                    prPF505.StartInfo.Arguments = filePath + "\\pf500.in";
                    prPF505.Start();
                    prPF505.Dispose();


                    break;

                case "11":	//DATECS		 

                    /////////////////////////
                    // driver
                    ////////////////////////
                    string copyFileDateCS = filePath + "david32.exe";
                    // This driver's ini has an upper-case name, and the copy target reuses
                    // copOFileDateCS.
                    string copOFileDateCS = filePath + "FISKAL.INI";

                    if (!File.Exists(copyFileDateCS))
                        File.Copy(Application.StartupPath + "\\Driver\\david32.exe", filePath + "david32.exe");

                    if (!File.Exists(copOFileDateCS))
                        File.Copy(Application.StartupPath + "\\Driver\\FISKAL.INI", copOFileDateCS);

                    // Removes a command file left by an earlier run before the new one is created.
                    if (File.Exists(filePath+@"\smetka.txt"))
                        File.Delete(filePath + @"\smetka.txt");

                    NewStreamWriter(@"\smetka.txt"); // file za command

                    m_Sequenca = Sequenca(m_Sequenca);

                    bw.Write((char)m_Sequenca);
                    bw.Write((char)69);//E
                    // The same 'E' command as the fiscal32 branches, but with parameter '3'
                    // instead of '2'.
                    bw.Write("3".ToCharArray());
                    bw.Write(CR);  //13
                    bw.Write(LF); //10

                    bw.Flush();
                    bw.Close();

                    Process prDateCS = new Process();
                    prDateCS.StartInfo.FileName = filePath +"\\david32.exe";
                    prDateCS.StartInfo.Arguments = filePath + "\\smetka.txt";
                    prDateCS.Start();
                    prDateCS.Dispose();



                    break;

                case "12":	//RAZVIGOREC

                    /////////////////////////
                    // driver
                    ////////////////////////
                    string copyFileRazvigorec = filePath + "Razvigorec.exe";
                    string copOFileRazvigorec = filePath + "Razvigorec.INI";

                    if (!File.Exists(copyFileRazvigorec))
                        File.Copy(Application.StartupPath + "\\Driver\\Razvigorec.exe", filePath + "Razvigorec.exe");

                    if (!File.Exists(copOFileRazvigorec))
                        File.Copy(Application.StartupPath + "\\Driver\\Razvigorec.INI", copOFileRazvigorec);

                    if (File.Exists(filePath+@"\Razvigorec.txt"))
                        File.Delete(filePath + @"\Razvigorec.txt");

                    NewStreamWriter(@"\Razvigorec.txt"); // file za command

                    // No sequence char in this branch. The text goes through sw, and Flush moves
                    // it into the shared stream before bw appends CR LF. Without the flush the
                    // text would stay in sw's buffer and be lost when bw closes the stream.
                    sw.Write("#X");
                    sw.Flush();

                    bw.Write(CR); //13
                    bw.Write(LF); //10
                    bw.Flush();
                    bw.Close();

                    Process prRazvigorec = new Process();
                    prRazvigorec.StartInfo.FileName = filePath+"\\Razvigorec.exe";
                    // Started with no arguments, unlike the other branches.
                    prRazvigorec.Start();
                    prRazvigorec.Dispose();



                    break;

                case "13":	//PF735            
                case "14":	//PF715

                    string copyFileP735 = filePath + "fiscal32.exe";
                    string copOFileP735 = filePath + "fiskal.ini";

                    if (!File.Exists(copyFileP735))
                        File.Copy(Application.StartupPath + "\\Driver\\fiscal32.exe", filePath + "fiscal32.exe");

                    if (!File.Exists(copOFileP735))
                        File.Copy(Application.StartupPath + "\\Driver\\fiskal.ini", filePath + "fiskal.ini");


                    NewStreamWriter(@"\pf500.in");//F32.in

                    m_Sequenca = Sequenca(m_Sequenca);
                    // The sequence char goes out through bw first. "EX" follows through sw and is
                    // flushed before the tab, so the bytes keep this order.
                    bw.Write((char)m_Sequenca);				//EX
                    sw.Write("EX");
                    sw.Flush();

                    // Ends with a tab instead of CR LF, as the date command does for these printer
                    // types.
                    bw.Write((char)9); // tab

                    bw.Flush();
                    bw.Close();

                    Process prPF735 = new Process();
                    prPF735.StartInfo.FileName = filePath + "\\fiscal32.exe";
                    prPF735.StartInfo.Arguments = filePath + "\\pf500.in";
                    prPF735.Start();
                    // Only this branch waits for the driver to exit before disposing.
                    prPF735.WaitForExit();
                    prPF735.Dispose();

            

                    break;

                default:
                    // Codes without a branch write nothing and start nothing; the user only gets a
                    // localized notice.
                    MessageBox.Show(MultiLang.Lang.GetString("messCommandButton"), MultiLang.Lang.GetString("messInformation"),
                     MessageBoxButtons.OK, MessageBoxIcon.Information);

                    break;
            }//end - switch
        }

        /// <summary>
        /// One more than seq, with 128 wrapping to 33: 127 gives 33. Results always lie in 33..127.
        /// </summary>
        private int Sequenca(int seq)
        {
            seq = seq + 1;
            if (seq > 127)
                seq = 33;
            return (seq);
        }//function Sequenca

        /// <summary>
        /// Holds the license result taken in the constructor; a caller may overwrite it.
        /// </summary>
        public bool IsLicenced
        {
            get { return m_IsLicenced; }
            set { m_IsLicenced = value; }
        }
    }//end - public class CIzvestajBEZNuliranje
}
