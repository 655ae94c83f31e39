/*
 * Builds the input files that external fiscal-printer programs read, then starts those programs.
 * Fiskalizacija handles normal receipts and Storniranje writes the same formats with different
 * marker letters, signs and launch options. The constructor picks a printer format by a
 * two-character type code. The caller then invokes one method several times with a step number:
 * step 1 opens the output file and often writes a header, step 2 adds one line per item, and later
 * steps write payment and end lines, close the file and start the program. Which step number does
 * which part depends on the type. The steps share the sw/bw writer pair and the m_Sequenca
 * counter, so they must run in order on one instance, starting with step 1. Small helpers map
 * Cyrillic names to the printer's Latin set, turn decimal commas into dots and advance the line
 * counter, and most types copy their program files from the Driver folder beside the application
 * when they are missing.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace evveVio.Fiskalizacija
{
	/// <summary>
	/// Summary description for CFiskalizacija.
	/// </summary>
	public class CFiskalizacija
	{
        private bool m_IsLicenced = false;
        /// <summary>
        /// Two-character type code matched against the case labels of both main methods. A code
        /// with no matching section leaves a call with nothing to do beyond the folder check at its
        /// start.
        /// </summary>
        private string         m_tipFiskalenPrinter;
        /// <summary>
        /// Output folder as passed to the constructor. It is copied into filePath, and the methods
        /// build every path from that copy.
        /// </summary>
        private string         m_pathFiskalenPrinter;
        /// <summary>
        /// Text writer over the current output file, replaced by each step-1 call. sw and bw share
        /// one underlying stream. Text written through sw sits in the writer's buffer until it is
        /// flushed, so sw.Flush is called right after it is used; without that, later bw bytes
        /// would reach the file first.
        /// </summary>
        private StreamWriter   sw;
        /// <summary>
        /// Raw writer on sw's stream, created in the same call. A BinaryWriter built on a bare
        /// stream encodes char and char[] arguments as UTF-8 whatever encoding sw was given, while
        /// a byte argument goes out as one unchanged byte. The rate codes rely on that byte
        /// behaviour.
        /// </summary>
        private BinaryWriter   bw;
        /// <summary>
        /// Line marker carried between calls and across receipts, advanced by Sequenca so it stays
        /// within 33..127. The headers of types 04 and 11 reset it to 32. Most line-based formats
        /// write it as the first char of each line.
        /// </summary>
        private int            m_Sequenca           = 33;
        /// <summary>
        /// Item counter for the Vivo format, raised by one per item line through ZaFSmetka and
        /// written as a single char. Nothing in this class resets it, so it keeps counting across
        /// receipts made by the same instance.
        /// </summary>
        private int            m_zaFsmetka          = 0;
        /// <summary>
        /// Folder prefix for every generated path. Paths are built by plain string concatenation,
        /// as in filePath + "fiscal32.exe", so the value has to end with a folder separator for
        /// those names to land inside the folder.
        /// </summary>
        private string         filePath             = "";
        /// <summary>
        /// Dialog used by the Daisy branch of Storniranje. It is created, shown, and disposed
        /// within one step-1 call.
        /// </summary>
        private Accounting.frmIzlez frmIzlez;
        /// <summary>
        /// Answer delivered by that dialog's event handler. It decides whether the Daisy reversal
        /// opens its file in step 1 and whether step 3 writes and closes it. It keeps its last
        /// value between calls.
        /// </summary>
        private bool           DaNe                 = false;
        /// <summary>
        /// When true, several formats mark items flagged as domestic. Depending on the type this is
        /// an '@' before the rate byte, a different rate byte or letter, or a '1' flag field.
        /// </summary>
        private bool           m_daliDomasniProizvodi;
        /// <summary>
        /// Used by types 10 to 14. When false, those types write one fixed rate code whatever the
        /// item's percent. Type 11 still varies that code by the domestic flag.
        /// </summary>
        private bool m_KorisnikDanocenObvrznik=false;
        
        #region Public functions

        // Constructor
        public CFiskalizacija( string tipFiskalenPrinter, string pathFiskalenPrinter, 
                               bool daliDomaProizvodi, bool korisnikDanocenObvrznik )
		{
			// Only stores the settings. No folder or file is touched until the first call of a
			// main method, and filePath starts equal to the given path.
			m_tipFiskalenPrinter	= tipFiskalenPrinter;
            m_pathFiskalenPrinter  = pathFiskalenPrinter;
            filePath               = m_pathFiskalenPrinter;
            m_daliDomasniProizvodi = daliDomaProizvodi;
            m_KorisnikDanocenObvrznik = korisnikDanocenObvrznik;
		}
        // Isfrlanje izlazna datoteka za fiskalizacija
        public void NewStreamWriter(String fiscalFile) {
            // Creates or truncates the file, since append is false, so a leftover file of the same
            // name from an earlier receipt is replaced, not extended. Callers pass names with a
            // leading backslash, which is joined directly after filePath.
            sw = new StreamWriter(filePath+ fiscalFile, false, System.Text.Encoding.UTF8);
            // Wraps the same FileStream as sw. Closing bw in a later step closes that stream, so
            // both writers are unusable until step 1 opens a new file.
            bw = new BinaryWriter(sw.BaseStream);
        }
        /// <summary>
        /// Same as NewStreamWriter, but sw encodes with Windows code page 1251. Only text sent
        /// through sw lands in that code page: the product names and a few header strings. Chars
        /// sent through bw are still written as UTF-8.
        /// </summary>
        public void NewStreamWriter04(String fiscalFile) { // Za dav
            sw = new StreamWriter(filePath+ fiscalFile, false, System.Text.Encoding.GetEncoding(1251));
            bw = new BinaryWriter(sw.BaseStream);
        }

        /***********************************************/
        /****FUNKCIJA ZA KONVERTIRANJE V LATINICA*******/
        /**********************************************/
        private string ConvertToLatinicaSynPF500(string ime) {
            // Maps each character of ime through two parallel 62-character tables. A character
            // found at index i of cirilica is replaced by the character at index i of latin, and
            // anything not in the table passes through unchanged, including digits, spaces and
            // Latin letters. For example "Дом" becomes "Dom" and "Leb 1" stays "Leb 1". The result
            // has the same length as the input, and a null name throws at ime.Length.
            string lat = "";
            char[] ch = new char[62];
            char[] ci = new char[62];
            string cirilica = "АаБбВвГгДдЃѓЕеЖжЗзЅѕИиЈјКкЛлЉљМмНнЊњОоПпРрСсТтЌќУуФфХхЦцЧчЏџШш";
            string latin = "AaBbVvGgDd\\|Ee@`ZzYyIiJjKkLlQqMmNnWwOoPpRrSsTt]}UuFfHhCc^~Xx[{";
            int j;
            for (j = 0; j < 62; j++) {
                ch = cirilica.ToCharArray();
                ci = latin.ToCharArray();
            }
            int u = ime.Length;
            char[] a = new char[u];
            // For every input position the inner loop compares that character against all 62 table
            // entries and swaps it on a match. The mapped character is then appended to lat, so
            // the output keeps the input order.
            for (j = 0; j < u; j++) {
                a = ime.ToCharArray();
                for (int i = 0; i < 62; i++) {
                    if (a[j] == ch[i]) a[j] = ci[i];
                }
                lat = lat + a[j].ToString();
            }
            return lat;
        }
        private string ConvertToCKLJMAK_ELIT_DAVID(string ime) {
            string lat = "";
            char[] ch = new char[62];
            char[] ci = new char[62];
            string cirilica = "Ђ\u00A0ЃЎ‚ўѓЈ„¤њј…Ґ†¦‡§™№€Ё‰©ЉЄ‹«љєЊ¬Ќ\u00AD›»Ћ®ЏЇђ°‘±’ІќЅ“і”ґ•µ–¶—·ћѕ\u0098v";
            string latin = "AaBbVvGgDd\\|Ee@`ZzYyIiJjKkLlQqMmNnWwOoPpRrSsTt]}UuFfHhCc^~Xx[{";
            int j;
            for (j = 0; j < 62; j++) {
                ch = cirilica.ToCharArray();
                ci = latin.ToCharArray();
            }
            int u = ime.Length;
            char[] a = new char[u];
            for (j = 0; j < u; j++) {
                a = ime.ToCharArray();
                for (int i = 0; i < 62; i++) {
                    if (a[j] == ch[i]) a[j] = ci[i];
                }
                lat = lat + a[j].ToString();
            }
            return lat;
        }
        /// <summary>
        /// Same positional mapping, but with a 31-letter table that covers uppercase letters only.
        /// Lowercase Cyrillic passes through unchanged, which is why the S-FP-06 callers upper-case
        /// the name first. For example "ХЛЕБ" becomes "HLEB".
        /// </summary>
        private string ConvertToLatinicaFiscal06(string ime) {
            string lat = "";
            char[] ch = new char[31];
            char[] ci = new char[31];
            string cirilica = "АБВГДЃЕЖЗЅИЈКЛЉМНЊОПРСТЌУФХЦЧЏШ";
            string latin = "ABVGD\\E@ZYIJKLQMNWOPRST]UFHC^X[";
            int j;
            for (j = 0; j < 31; j++) {
                ch = cirilica.ToCharArray();
                ci = latin.ToCharArray();
            }
            int u = ime.Length;
            char[] a = new char[u];
            for (j = 0; j < u; j++) {
                a = ime.ToCharArray();
                for (int i = 0; i < 31; i++) {
                    if (a[j] == ch[i]) a[j] = ci[i];
                }
                lat = lat + a[j].ToString();
            }
            return lat;
        }

        /******************************************/
        /**FUNKCIJA ZA KONVERTIRANJE . UMESTO ,****/
        /*****************************************/
        private string VratiDecimalenSoTocka(string broj) {
            // Replaces every comma with a dot, not just the first: IndexOf only checks that one
            // exists, and Replace(char, char) then swaps them all. The {0:f2} and {0:f3} formats
            // used by the callers follow the current culture, so under a decimal-comma culture
            // 12.5 formats as "12,50" and returns "12.50". A string with no comma, or an empty
            // one, comes back unchanged.
            string vkup = broj;
            int i = vkup.IndexOf(",");
            if (i >= 0) {
                vkup = vkup.Replace(vkup[i], System.Convert.ToChar("."));
            }
            return vkup;
        }

        /***********************************************/
        /******************* MAIN **********************/
        /**********************************************/
        public void Fiskalizacija( int parametar, string m_operator, string m_sifraFiskalen, 
                                   string m_operatorskoMesto, string m_proizvodIme, 
                                   float m_procent, float m_cena, float m_kolicina, 
                                   string m_placanje, float m_vkupno, bool domProizvod) 
        {
            // Runs one step of a receipt for the type chosen at construction, with parametar as
            // the step number. The other arguments are read only where needed: operator data by
            // the step-1 headers, item data by step 2, and payment kind and total only by the Vivo
            // payment step. Nothing is returned; problems show up as exceptions from the file,
            // parse or process calls.
            string  fiscalFile   = "";
            // Carriage return and line feed, written as two raw bytes through bw. Most record
            // lines end with this pair.
            byte    cr           = 13,
                    lf           = 10;
            // Runs on every step, so the output folder exists before any driver file is copied or
            // any output file is created below.
            if (!Directory.Exists(filePath)) Directory.CreateDirectory(filePath);
            // Builds a 10-character zero amount. Ten spaces plus "0.00" (or "0,00" under a
            // decimal-comma culture; both are four characters) give 14 characters. Substring(4,
            // 10) keeps six spaces and the zero, right-aligned. Only the Vivo branch writes it, as
            // filler for unused amount slots.
            string   k = "          " + System.Convert.ToString(String.Format("{0:f2}", 0)); //10
            k = k.Substring(4, 10);

            // Each section below first copies its driver files when they are absent, then branches
            // on the step number. A type code with no section falls into default and the call
            // ends.
            switch (m_tipFiskalenPrinter) {
                // SEF500C / SYNC PF500
                case "01":
                    // fiscal32.exe and fiskal.ini are copied from the Driver folder under
                    // Application.StartupPath only when no file of that name exists in the output
                    // folder, so a copy already there is left untouched. File.Copy throws if the
                    // source file is missing.
                    fiscalFile = filePath + @"fiscal32.exe";
                    // fiscalFile1 is declared in this section. All sections of a C# switch share
                    // one scope, so sections 07, 08, 10 and 12 later in the same switch assign and
                    // reuse this variable.
                    string fiscalFile1 = filePath + @"fiskal.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\fiscal32.exe", filePath + @"fiscal32.exe");
                    if (!File.Exists(fiscalFile1)) File.Copy(Application.StartupPath + @"\Driver\fiskal.ini", filePath + @"fiskal.ini");
                    switch (parametar)
                    {
                                // Fiskalna datoteka
                        case 1: { 
                                // Opens pf500.in as UTF-8, replacing any earlier file, then writes
                                // the operator header line.
                                NewStreamWriter(@"\pf500.in");
                                // Int32.Parse throws on a code that is not a whole number. In that
                                // case the file has already been created but the header line is
                                // never written.
                                int b = System.Int32.Parse(m_sifraFiskalen);
                                // A code that parses to zero, such as "0" or "000", is written as
                                // six zero digits. "1000000" + "0" is "10000000", length 8, and
                                // Substring(8 - 6, 6) gives "000000". Any non-zero code is written
                                // exactly as passed, at its own width.
                                if (b == 0) {
                                    // The marker is advanced before it is written, so a fresh
                                    // instance starts its first line at code 34, not 33. The
                                    // counter is not reset here, so a second receipt from the same
                                    // instance continues from where the first ended.
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    int digits = (@"1000000" + m_sifraFiskalen).Trim().Length;
                                    // Header layout: marker char, '0', operator, comma, code,
                                    // comma, operator place. The CR LF written after the if/else
                                    // ends it in both branches.
                                    bw.Write((char)m_Sequenca);
                                    bw.Write('0');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write((@"1000000" + m_sifraFiskalen).Substring(digits - 6, 6).ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                else {
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    bw.Write((char)m_Sequenca);
                                    bw.Write('0');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_sifraFiskalen.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                               // Proda
                                string m = "";
                                // The name is mapped to the Latin table before the length check,
                                // and the mapping keeps the length, so the 25-character limit
                                // counts the converted text. Cyrillic letters in the table become
                                // ASCII and take one byte each in bw's UTF-8 output.
                                string imeProizvod = ConvertToLatinicaSynPF500(m_proizvodIme);
                                // Names over 25 characters after trimming become two 25-character
                                // rows joined by '\n'. The raw name is padded with spaces and cut
                                // to exactly 50, so a 30-character name gives 25 characters, a
                                // newline, then 5 characters and 20 spaces. Text past character 50
                                // is dropped. Shorter names are only trimmed.
                                if (imeProizvod.Trim().Length > 25) {
                                    imeProizvod = (imeProizvod + @"                          ").Substring(0, 50);
                                    m = imeProizvod.Substring(0, 25) + '\n' + imeProizvod.Substring(25, 25);
                                }
                                else m = imeProizvod.Trim();
                                int lat_sto = 194;
                                string latin = "В";
                                // sc_sto is the rate byte written raw by bw: 192 for a percent of
                                // exactly 18, 193 for exactly 5, and 194 for every other value, 0
                                // included. The test compares the float as passed, so a value like
                                // 18.0001 falls to 194.
                                byte sc_sto = 194;
                                if (m_procent == 18) {
                                    lat_sto = 192;
                                    latin = "А";
                                    sc_sto = 192;
                                }
                                else
                                    if (m_procent == 5) {
                                        lat_sto = 193;
                                        latin = "Б";
                                        sc_sto = 193;
                                    }
                                string kolicina = "";
                                // A non-zero quantity becomes '*' plus three decimals, e.g. 2.5
                                // gives "*2.500". A zero quantity leaves the field empty, so the
                                // line ends with the price.
                                if (m_kolicina != 0) kolicina = "*" + System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                else kolicina = "";
                                // The price gets two decimals, e.g. 12.5 gives "12.50". Both
                                // strings then pass through VratiDecimalenSoTocka, so a
                                // decimal-comma culture still produces dots.
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                m_Sequenca = Sequenca(m_Sequenca);
                                // Item line: marker, '1', the name (possibly two rows), a tab,
                                // then the rate byte, price and quantity with no separators
                                // between them. For 2 items at 12.50 and 18% the tail after the
                                // tab is byte 192, "12.50", "*2.000", then CR LF.
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                bw.Write(m.ToCharArray());
                                bw.Write('\t');
                                // With domestic marking enabled, a domestic item gets '@' between
                                // the tab and the rate byte. In every other case the rate byte
                                // follows the tab directly.
                                if (m_daliDomasniProizvodi)
									if (domProizvod) bw.Write('@');
                                bw.Write(sc_sto);
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: { 
                            // Gotovinskolino
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('\t');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                // Kraj
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { 
                                // Proces
                                Process p = new Process();
                                // Starts fiscal32.exe with the input file's path as its one
                                // argument. The call returns at once without waiting for the
                                // program to finish.
                                p.StartInfo.FileName = filePath + "\\fiscal32.exe";
                                p.StartInfo.Arguments = filePath + "\\pf500.in";
                                p.Start();
                            } break;
                    } break;
                //*********************************
                // TM-1300
                case "02":
                    //********************************
                    switch (parametar)
                    {
                        		// Fiskalna datoteka
                        case 1: { 
                                // Step 1 for this type only removes the previous fiscal.bat and
                                // opens a fresh UTF-8 one. No header is written and no driver
                                // files are copied for this type.
                                if (System.IO.File.Exists(filePath+"\\fiscal.bat")) System.IO.File.Delete(filePath + "\\fiscal.bat");
                                NewStreamWriter(@"\fiscal.bat");
                            } break;

                        case 2: { 
                                // Quantity and price are formatted with three and two decimals and
                                // written as formatted, without the comma-to-dot pass.
                                string kol = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cen = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                // Rate suffix appended after the price: "/2/18" for 18, "/1/5" for
                                // 5, and "/0/0" for any other percent.
                                string da_ne = "/0/0";
                                if (m_procent == 18) da_ne = "/2/18";
                                else if (m_procent == 5) da_ne = "/1/5";
                                // Each item becomes one batch line: a, space, then a double-quoted
                                // argument "3/S/name//quantity/price" plus the rate suffix. For 2
                                // items at 30 with 0% the argument reads 3/S/, the 20-character
                                // name, //2.000/30.00/0/0.
                                bw.Write("a ".ToCharArray());
                                bw.Write('"');
                                bw.Write("3/S/".ToCharArray());
                                // The name is padded and cut to 20 characters, then passed through
                                // ZaBatDatoteka. That function turns quotes into apostrophes and
                                // line breaks into spaces and doubles each %, so the argument
                                // stays inside its quotes on one batch line.
                                bw.Write(ZaBatDatoteka((m_proizvodIme + "                    ").Substring(0, 20)).ToCharArray());
                                bw.Write("//".ToCharArray());
                                bw.Write(kol.Trim().ToCharArray());
                                bw.Write("/".ToCharArray());
                                bw.Write(cen.Trim().ToCharArray());
                                bw.Write(da_ne.ToCharArray());
                                bw.Write('"');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                // Closing payment command, written without CR LF. The file is then
                                // flushed and closed, so step 3 must run before step 4 starts the
                                // batch.
                                bw.Write("a ".ToCharArray());
                                bw.Write('"');
                                bw.Write("5/1/0//////////".ToCharArray());
                                bw.Write('"');
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 4: {
                                // Runs fiscal.bat itself, with no arguments, and does not wait for
                                // it to finish.
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\fiscal.bat";
                                p.Start();
                            } break;
                        case 5: { } break;
                    } break;
                //*********************************
                //Daisy, DPP03(E)
                case "03":
                    //********************************
                    fiscalFile = filePath + "online.exe";
                    // Only online.exe is copied for this type, and only when it is missing from
                    // the output folder.
                    if (!File.Exists(fiscalFile))
                        File.Copy(Application.StartupPath + @"\Driver\online.exe",
                                  filePath + "online.exe");
                    switch (parametar)
                    {
                        case 1: { // Kreiranje streamWriter
                                // Deletes the previous items.txt, then opens a new UTF-8 one. This
                                // type writes no header line.
                                if (File.Exists(filePath + "\\items.txt")) File.Delete(filePath + "\\items.txt");
                                NewStreamWriter(@"\items.txt");
                            } break;
                        case 2: { // Pisuvanje na proizvodi
                                // Price and quantity are sent as scaled numbers: 12.5 × 100 gives
                                // "1250" and 2.5 × 1000 gives "2500". Convert.ToString uses the
                                // float's default text form, not a fixed decimal format.
                                string cena = System.Convert.ToString(m_cena * 100);       // Fiskalnata cena
                                string kolicina = System.Convert.ToString(m_kolicina * 1000);
                                // Rate field: "1" for 18, "2" for 5, "3" for any other percent.
                                string slog = "3";
                                if (m_procent == 18) slog = "1";
                                else if (m_procent == 5) slog = "2";
                                // Item line: "1;", name, ";1;1;", rate, ";", price, ";", quantity,
                                // ";0". For one item at 30.00 with another rate it reads
                                // 1;name;1;1;3;3000;1000;0. The name is written unchanged, so a
                                // ';' inside it would add a field.
                                bw.Write("1;".ToCharArray());
                                bw.Write(m_proizvodIme.ToCharArray());
                                bw.Write(";1;1;".ToCharArray());
                                bw.Write(slog.ToCharArray());
                                bw.Write(";".ToCharArray());
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(";".ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(";0".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: { // Pisuvanje na plakanje
                                // Payment marker "3" is written without CR LF, and then the file
                                // is closed. Step 4 starts the program.
                                bw.Write("3".ToCharArray());
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 4: { // Proces
                                // Starts online.exe with the path of items.txt and returns without
                                // waiting.
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\online.exe";
                                p.StartInfo.Arguments = filePath + "\\items.txt";
                                p.Start();
                            } break;

                        case 5: { } break;
                    } break;
                //********************************
                //Vivo
                case "05":
                    //********************************
                    if (!Directory.Exists(filePath + "VIVO\\"))
                        Directory.CreateDirectory(filePath + "VIVO\\");
                    // The Vivo program and its log file live in a VIVO subfolder. The folder is
                    // created if missing and filled from Driver\Vivo when the files are absent.
                    fiscalFile = filePath + "VIVO\\vivo.exe";
                    string fiscalFile2 = filePath + "VIVO\\st6unst.log";
                    if (!File.Exists(fiscalFile))
                        File.Copy(Application.StartupPath + @"\Driver\Vivo\vivo.exe",
                                  fiscalFile);
                    if (!File.Exists(fiscalFile2))
                        File.Copy(Application.StartupPath + @"\Driver\Vivo\st6unst.log",
                                  fiscalFile2);
                    switch (parametar)
                    {
                        case 1: { // Kreirenje
                                // Opens a.fsk directly in the output folder. Step 5 later copies
                                // it into VIVO. No header line is written.
                                NewStreamWriter(@"\a.fsk");
                            } break;

                        case 2: { // Pisuvanje na proizvodi
                                // Takes the next item number. With a fresh instance the first item
                                // gets 1, written below as the char with that code.
                                m_zaFsmetka = ZaFSmetka(m_zaFsmetka);
                                // Pads and cuts the name to exactly 40 characters, so it forms a
                                // fixed-width field. Longer names lose everything after character
                                // 40.
                                m_proizvodIme = (m_proizvodIme + "                                        ").Substring(0, 40);
                                string kolicina = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                // The line total is quantity times price, computed in float and
                                // formatted with two decimals, e.g. 2 × 12.5 gives "25.00".
                                string ukupno = System.Convert.ToString(String.Format("{0:f2}", (m_kolicina * m_cena)));
                                // Rate letter: "A" for 18, "B" for 5, "V" for any other percent.
                                string danocnaStapka = "V";
                                if (m_procent == 18) danocnaStapka = "A";
                                else if (m_procent == 5) danocnaStapka = "B";
                                // Item record: "A", counter char, 40-character name, price, rate
                                // letter, quantity, total, and the 10-character zero k. Only the
                                // name and k have fixed widths; the numbers take whatever length
                                // their formats give.
                                bw.Write("A".ToCharArray());
                                bw.Write((char)m_zaFsmetka);
                                bw.Write(m_proizvodIme.ToCharArray());
                                bw.Write(cena.ToCharArray());
                                bw.Write(danocnaStapka.ToCharArray());
                                bw.Write(kolicina.ToCharArray());
                                bw.Write(ukupno.ToCharArray());
                                bw.Write(k.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                // The payment record is a tag chosen by m_placanje, the total uk,
                                // then four amount slots. The slot that repeats uk marks the kind
                                // of payment, and the others carry the zero k. For a total of 25
                                // and "G": T0100000, 25.00, 25.00, then three zero fillers.
                                string uk = System.Convert.ToString(String.Format("{0:f2}", m_vkupno));
                                switch (m_placanje)
                                {
                                    case "G": {

                                            bw.Write("T0100000".ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                        } break;
                                    // "K": the total sits in the second of the four slots.
                                    case "K": {
                                            bw.Write("T0010000".ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                        } break;
                                    // "C": the total sits in the third slot.
                                    case "C": {
                                            bw.Write("T0001000".ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                        } break;
                                    // "D": the same tag and slot layout as "K".
                                    case "D": {
                                            bw.Write("T0010000".ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                        } break;
                                    // "B": the total sits in the fourth slot.
                                    case "B": {
                                            bw.Write("T0000100".ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                        } break;
                                    // "O": a six-character tag, with the total in the second slot
                                    // as for "K".
                                    case "O": {
                                            bw.Write("D00100".ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(uk.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                            bw.Write(k.ToCharArray());
                                        } break;
                                }
                                // Any m_placanje value without a case writes no record, so this CR
                                // LF becomes an empty line.
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                // Step 4 only flushes and closes a.fsk. Nothing is written after
                                // the payment record.
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { // Proces
                                if (!Directory.Exists(filePath + "\\VIVO")) Directory.CreateDirectory(filePath + "\\VIVO");
                                // Copies the closed file into VIVO and starts vivo.exe on that
                                // copy. File.Copy without an overwrite flag throws if VIVO\a.fsk
                                // already exists.
                                File.Copy(filePath + "a.fsk", filePath + "VIVO\\a.fsk");
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\VIVO\\vivo.exe";
                                p.StartInfo.Arguments = filePath + "\\VIVO\\a.fsk";
                                p.Start();
                                if (File.Exists(filePath + "\\a.fsk")) File.Delete(filePath + "\\a.fsk");
                                if (File.Exists(filePath + "\\VIVO\\a.fsk")) File.Delete(filePath + "\\VIVO\\a.fsk");
                            } break;
                    } break;
                //*********************************
                //S-FP-06
                case "06":
                    //********************************
                    fiscalFile = filePath + "amc100f.exe";
                    // This type needs four Driver files: the program, header.exm, tail.exm and
                    // CONFIG.INI. Each is copied only when absent. Only body.exm is written per
                    // receipt.
                    string fiskal1 = filePath + "header.exm";
                    string fisk1 = filePath + "tail.exm";
                    string fisk2 = filePath + "CONFIG.INI";
                    if (!File.Exists(fiscalFile))
                        File.Copy(Application.StartupPath + @"\Driver\amc100f.exe",
                                  fiscalFile);
                    if (!File.Exists(fiskal1))
                        File.Copy(Application.StartupPath + @"\Driver\header.exm",
                                  fiskal1);
                    if (!File.Exists(fisk1))
                        File.Copy(Application.StartupPath + @"\Driver\tail.exm",
                                  fisk1);
                    if (!File.Exists(fisk2))
                        File.Copy(Application.StartupPath + @"\Driver\CONFIG.INI",
                                  fisk2);
                    switch (parametar)
                    {
						// Fiskalna datoteka
                        case 1: { 
                                // body.exm is removed and recreated for every receipt. This type
                                // writes no header into it.
                                if (File.Exists(filePath + "\\body.exm"))
                                    File.Delete(filePath + "\\body.exm");
                                NewStreamWriter(@"\body.exm");
                            } break;
                        case 2: { 
                                // The price is zero-padded and cut to its last 10 characters. For
                                // 12.5: "000000" + "12.50" is "00000012.50", and the last 10 are
                                // "0000012.50". A price whose text is longer than 10 characters
                                // loses its leading digits.
                                string cena1 = "000000" + System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                // The quantity is treated the same way with 7 characters. For 2.5:
                                // "000" + "2.500" is "0002.500", and the last 7 are "002.500".
                                string kolicina1 = "000" + System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                int digits1 = cena1.Length;
                                int digits2 = kolicina1.Length;
                                cena1 = VratiDecimalenSoTocka(cena1.Substring(digits1 - 10, 10));
                                kolicina1 = VratiDecimalenSoTocka(kolicina1.Substring(digits2 - 7, 7));
                                // Upper-casing first lets the uppercase-only table catch every
                                // Cyrillic letter. The result is then fixed to exactly 14
                                // characters.
                                string imeProizvod = ConvertToLatinicaFiscal06(m_proizvodIme.ToUpper());
                                imeProizvod = (imeProizvod + @"              ").Substring(0, 14);
                                string da_ne = "";
                                // Rate prefix: "3 3 " for 18, "2 2 " for 5, "1 1 " for any other
                                // percent.
                                if (m_procent == 18) da_ne = "3 3 "; else if (m_procent == 5) da_ne = "2 2 "; else da_ne = "1 1 ";
                                // Each item takes two lines: the 14-character name, then the rate
                                // prefix, the 10-character price, a space and the 7-character
                                // quantity.
                                bw.Write(imeProizvod.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Write(da_ne.ToCharArray());
                                bw.Write(cena1.ToCharArray());
                                bw.Write(" ".ToCharArray());
                                bw.Write(kolicina1.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        // This type has no payment record, so step 3 does nothing here.
                        case 3: { // Pisuvanje na plakanje
                            } break;
                        case 4: { // Kraj
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { // Proces
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\amc100f.exe";
                                // Runs amc100f.exe with "C" followed by the header, body and tail
                                // paths, and blocks until it exits. The caller resumes only after
                                // the printer program has finished.
                                p.StartInfo.Arguments = "C " + filePath + "header.exm "
                                                           + filePath + "body.exm "
                                                           + filePath + "tail.exm";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
                //********************************
                // M-T780
                case "07":
                    //********************************
                    switch (parametar)
                    {
                        case 1: {
                                // For this type the driver files, including MSCOMM32.OCX from
                                // Driver\Bravo, are copied in step 1 rather than at the top of the
                                // section.
                                fiscalFile = filePath + @"BravoPrint.exe";
                                fiscalFile1 = filePath + @"Bravo.ini";
                                string fiscalFile3 = filePath + @"MSCOMM32.OCX";
                                if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\Bravo\BravoPrint.exe", filePath + @"BravoPrint.exe");
                                if (!File.Exists(fiscalFile1)) File.Copy(Application.StartupPath + @"\Driver\Bravo\Bravo.ini", filePath + @"Bravo.ini");
                                if (!File.Exists(fiscalFile3)) File.Copy(Application.StartupPath + @"\Driver\Bravo\MSCOMM32.OCX", filePath + @"MSCOMM32.OCX");
                                // Opens Smetka.txt as UTF-8 with no header line.
                                NewStreamWriter(@"\Smetka.txt");
                            } break;
                        case 2: {
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                string kolicina = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                cena = VratiDecimalenSoTocka(cena);
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                // The name is mapped to the Latin table, padded and cut to 17
                                // characters, then closed with ';', which gives a fixed-width
                                // first field.
                                string imeProizvod = ConvertToLatinicaSynPF500(m_proizvodIme);
                                imeProizvod = (imeProizvod + @"                 ").Substring(0, 17) + ";";
                                string da_ne = "";
                                // The rate letter is chosen on (int)m_procent, so fractions are
                                // cut toward zero and 18.9 counts as 18. With domestic marking: 18
                                // gives D (domestic) or A, 5 gives E or B, 0 gives F or C. Without
                                // it: 18, 5 and 0 give A, B and C. Any other percent leaves the
                                // letter empty.
                                if (m_daliDomasniProizvodi)
                                {
	                                switch ((int)m_procent)
	                                {
		                                case 18:
                                            if (domProizvod)
                                                da_ne = "D";
                                            else
                                                da_ne = "A";
			                                break;
		                                case 5:
                                            if (domProizvod)
                                                da_ne = "E";
                                            else
                                                da_ne = "B";
			                                break;
		                                case 0:
                                            if (domProizvod)
                                                da_ne = "F";
                                            else
                                                da_ne = "C";
			                                break;
	                                }
                                }
                                else 
                                {
	                                switch ((int)m_procent)
	                                {
		                                case 18:
			                                da_ne = "A";
			                                break;
		                                case 5:
			                                da_ne = "B";
			                                break;
		                                case 0:
			                                da_ne = "C";
			                                break;
	                                }
                                    
                                }
                                // Line: 17-character name and ';', quantity, ';', rate letter,
                                // ';', price, CR LF. One item at 60 and 18% without domestic
                                // marking gives "Kafe" padded to 17, then ;1.000;A;60.00.
                                bw.Write(imeProizvod.ToCharArray());
                                bw.Write(kolicina.ToCharArray());
                                bw.Write(";".ToCharArray());
                                bw.Write(da_ne.ToCharArray());
                                bw.Write(";".ToCharArray());
                                bw.Write(cena.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        // This type has no step-3 section, so step 4 follows the last item
                        // directly. It flushes and closes Smetka.txt.
                        case 4: {
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: {
                                // Starts BravoPrint.exe with no arguments and waits for it to
                                // exit.
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\BravoPrint.exe";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
                //*********************************
                // Elit , CK-MPF 200 , Megalink
                case "04":
                    //********************************
                    fiscalFile = filePath + "david32.exe";
                    string fiscalFile4 = filePath + "FISKAL.INI";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\david32.exe", filePath + @"david32.exe");
                    if (!File.Exists(fiscalFile4)) File.Copy(Application.StartupPath + @"\Driver\FISKAL.INI", fiscalFile4);
                    switch (parametar)
                    {
                        case 1: {
                                // Deletes smetka.txt, then reopens it with the code-page-1251 text
                                // writer.
                                if (File.Exists(filePath + "\\smetka.txt")) File.Delete(filePath + "\\smetka.txt");
                                NewStreamWriter04(@"\smetka.txt");
                                int b = System.Int32.Parse(m_sifraFiskalen);
                                // The code is reduced to its last four digits after a leading pad.
                                // "7" gives "100007", length 6, and Substring(2, 4) yields "0007".
                                // "12345" gives "1000012345", which yields "2345".
                                int digits = (@"10000" + m_sifraFiskalen).Trim().Length;
                                // The header marker is fixed at 32 rather than taken from
                                // Sequenca. Each receipt's item markers therefore restart at 33.
                                m_Sequenca = 32;

                                bw.Write((char)m_Sequenca);
                                bw.Write('0');
                                bw.Write(m_operator.ToCharArray());
                                bw.Write(",".ToCharArray());
                                bw.Write((@"10000" + m_sifraFiskalen).Substring(digits - 4, 4).ToCharArray());
                                bw.Write(",".ToCharArray());
                                bw.Write(m_operatorskoMesto.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                                string m = "";
                                // Names over 14 trimmed characters become two rows. The raw name
                                // is padded and cut to 28, split at 14 with '\n', and the second
                                // row is trimmed. No Latin mapping is done; the name goes out
                                // through the 1251 writer instead.
                                string imeProizvod = m_proizvodIme;
                                if (imeProizvod.Trim().Length > 14)
                                {
                                    imeProizvod = (imeProizvod + @"              ").Substring(0, 28);
                                    m = imeProizvod.Substring(0, 14) + '\n' + imeProizvod.Substring(14, 14).Trim();
                                }
                                else m = imeProizvod.Trim();
                                // Rate byte, chosen on (int)m_procent. With domestic marking, 0, 5
                                // and 18 give 192, 193 and 194 for domestic items and 65, 66 and
                                // 67 for others. Without marking they give 192, 193 and 194. Any
                                // other percent leaves 0.
                                byte danocnaStapka = 0;
                                if (m_daliDomasniProizvodi)
                                {
	                                switch ((int)m_procent)
	                                {
		                                case 0:
                                            if (domProizvod) danocnaStapka = 192;
                                            else danocnaStapka = 65;
			                                break;
		                                case 5:
                                             if (domProizvod) danocnaStapka = 193;
                                            else danocnaStapka = 66;
			                                break;
		                                case 18:
                                             if (domProizvod) danocnaStapka = 194;
                                            else danocnaStapka = 67;
			                                break;
	                                }
                                }
                                else 
                                {
	                                switch ((int)m_procent)
	                                {
		                                case 0:
			                                danocnaStapka = 192;
			                                break;
		                                case 5:
			                                danocnaStapka = 193;
			                                break;
		                                case 18:
			                                danocnaStapka = 194;
			                                break;
	                                }
                                }
                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = "*" + VratiDecimalenSoTocka(System.Convert.ToString(String.Format("{0:f3}", m_kolicina)));
                                string cena = VratiDecimalenSoTocka(System.Convert.ToString(String.Format("{0:f2}", m_cena)));
                                // Marker and '1' go straight into the stream through bw. The name
                                // then goes through sw, and sw.Flush pushes its 1251 bytes into
                                // the stream before bw adds the tab, so the bytes keep their call
                                // order.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                // Rate byte raw, then the price and the '*'-prefixed quantity
                                // (empty for zero), then CR LF.
                                bw.Write(danocnaStapka);
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: { 
                                // Payment line: marker, '5', tab, CR LF.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                // In this type step 4 both closes smetka.txt and starts
                                // david32.exe on it, without waiting, so step 5 has nothing left
                                // to do.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\david32.exe";
                                p.StartInfo.Arguments = filePath + "\\smetka.txt";
                                p.Start();
                            } break;
                        case 5: { } break;
                    } break;
                //*********************************
                // Syn sekator
                case "08":
                    //********************************
                    fiscalFile = filePath + @"SY50_PC.exe";
                    fiscalFile1 = filePath + @"fiskal.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\SY50_PC.exe", filePath + @"SY50_PC.exe");
                    if (!File.Exists(fiscalFile1)) File.Copy(Application.StartupPath + @"\Driver\fiskal.ini", filePath + @"fiskal.ini");

                    switch (parametar) // 1)datoteka 2) artikl 3) plakanje 4)kraj 5)proces
                    {
                        case 1:   /* Datoteka */ { 
                                // Header identical to type 01: a zero code is padded to six
                                // digits, and any other code is written as given.
                                NewStreamWriter(@"\sy50.in");
                                int b = System.Int32.Parse(m_sifraFiskalen);
                                if (b == 0)
                                {
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    int digits = (@"1000000" + m_sifraFiskalen).Trim().Length;
                                    bw.Write((char)m_Sequenca);
                                    bw.Write('0');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write((@"1000000" + m_sifraFiskalen).Substring(digits - 6, 6).ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                else
                                {
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    bw.Write((char)m_Sequenca);
                                    bw.Write('0');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_sifraFiskalen.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2:   /* Artikli */ { 
                                string m = "";
                                // Item lines match type 01: Latin mapping, the 25/50 name split,
                                // rate bytes 192/193/194 by percent, and an optional '@' for
                                // domestic items.
                                string imeProizvod = ConvertToLatinicaSynPF500(m_proizvodIme);
                                if (imeProizvod.Trim().Length > 25) {
                                    imeProizvod = (imeProizvod + @"                          ").Substring(0, 50);
                                    m = imeProizvod.Substring(0, 25) + '\n' + imeProizvod.Substring(25, 25);
                                }
                                else m = imeProizvod.Trim();
                                int lat_sto = 194;
                                string latin = "В";
                                byte sc_sto = 194;
                                if (m_procent == 18) {
                                    lat_sto = 192;
                                    latin = "А";
                                    sc_sto = 192;
                                }
                                else
                                    if (m_procent == 5) {
                                        lat_sto = 193;
                                        latin = "Б";
                                        sc_sto = 193;
                                    }
                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = "*" + System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                else kolicina = "";
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                bw.Write(m.ToCharArray());
                                bw.Write('\t');
                                if (m_daliDomasniProizvodi)
									if (domProizvod) bw.Write('@');
                                bw.Write(sc_sto);
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3:   /* Plakanje  */ { 
                                // Payment and end lines match type 01. Step 4 also closes sy50.in.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('\t');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4:   /* Kraj      */ { 
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5:   /* Proces    */ { 
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\SY50_PC.exe";
                                // The program receives "1 " before the input path as its
                                // arguments, and the call does not wait for it.
                                p.StartInfo.Arguments  = "1 " + filePath + "\\sy50.in"; 
                                p.Start();
                            } break;
                    } break;
                //********************************
                // SP500C
                case "10":
                    //********************************
                    fiscalFile = filePath + @"fiscal32.exe";
                    fiscalFile1 = filePath + @"fiskal.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\fiscal32.exe", filePath + @"fiscal32.exe");
                    if (!File.Exists(fiscalFile1)) File.Copy(Application.StartupPath + @"\Driver\fiskal.ini", filePath + @"fiskal.ini");
                    switch (parametar)
                    {
                        case 1: {
                                // Header identical to type 01, with the marker advanced from the
                                // shared counter.
                                NewStreamWriter04(@"\pf500.in");
                                int b = System.Int32.Parse(m_sifraFiskalen);
                                if (b == 0) {
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    int digits = (@"1000000" + m_sifraFiskalen).Trim().Length;
                                    bw.Write((char)m_Sequenca);
                                    bw.Write('0');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write((@"1000000" + m_sifraFiskalen).Substring(digits - 6, 6).ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                else {
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    bw.Write((char)m_Sequenca);
                                    bw.Write('0');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_sifraFiskalen.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: {
                                string m = "";
                                // No Latin mapping here; the name keeps its characters and is
                                // split at 25/50 as in type 01.
                                string imeProizvod = m_proizvodIme;
                                if (imeProizvod.Trim().Length > 25)
                                {
                                    imeProizvod = (imeProizvod + @"                          ").Substring(0, 50);
                                    m = imeProizvod.Substring(0, 25) + '\n' + imeProizvod.Substring(25, 25);
                                }
                                else m = imeProizvod.Trim();
                                int lat_sto = 194;
                                string latin = "В";
                                byte sc_sto = 194;

                                // Rate byte: for a taxpayer, 192 for 18, 193 for 5 and 194 for
                                // other percents. For a non-taxpayer, 195 for every item.
                                if (m_KorisnikDanocenObvrznik)
                                {
                                    if (m_procent == 18)
                                    {
                                        lat_sto = 192;
                                        latin = "А";
                                        sc_sto = 192;
                                    }
                                    else
                                        if (m_procent == 5)
                                        {
                                            lat_sto = 193;
                                            latin = "Б";
                                            sc_sto = 193;
                                        }
                                }
                                else 
                                {
                                    lat_sto = 195;
                                    latin = "Г";
                                    sc_sto = 195;
                                }

                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = "*" + System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                else kolicina = "";
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                // The name goes through the 1251 writer and is flushed, so its
                                // bytes precede the tab that bw writes next.
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                // Optional '@' for a domestic item, then the raw rate byte, price
                                // and quantity.
                                if (m_daliDomasniProizvodi)
									if (domProizvod) bw.Write('@');
                                bw.Write(sc_sto);
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('\t');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: {
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: {
                                // Starts fiscal32.exe on pf500.in and, unlike type 01, waits for
                                // it to exit.
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\fiscal32.exe";
                                p.StartInfo.Arguments = filePath + "\\pf500.in";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
                //********************************
                // CK-PP100 / DS501 / FP-2000
                case "11":
                    //********************************
                    fiscalFile = filePath + "david32.exe";
                    // Same program and ini as type 04, using the fiscalFile4 variable declared in
                    // that section.
                    fiscalFile4 = filePath + "FISKAL.INI";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\david32.exe", filePath + @"david32.exe");
                    if (!File.Exists(fiscalFile4)) File.Copy(Application.StartupPath + @"\Driver\FISKAL.INI", fiscalFile4);
                    switch (parametar)
                    {
                        case 1: {
                                if (File.Exists(filePath + "\\smetka.txt")) File.Delete(filePath + "\\smetka.txt");
                                NewStreamWriter04(@"\smetka.txt");
                                int b = System.Int32.Parse(m_sifraFiskalen);
                                int digits = (@"10000" + m_sifraFiskalen).Trim().Length;
                                // As in type 04, the header marker is reset to 32 and the code is
                                // cut to its last four digits.
                                m_Sequenca = 32;
                                bw.Write((char)m_Sequenca);
                                bw.Write('0');
                                bw.Write(m_operator.ToCharArray());
                                bw.Write(",".ToCharArray());
                                bw.Write((@"10000" + m_sifraFiskalen).Substring(digits - 4, 4).ToCharArray());
                                bw.Write(",".ToCharArray());
                                bw.Write(m_operatorskoMesto.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: {
                                string m = "";
                                // The name is upper-cased before the 14/28 split. The split itself
                                // matches type 04.
                                string imeProizvod = m_proizvodIme.ToUpper();
                                if (imeProizvod.Trim().Length > 14)
                                {
                                    imeProizvod = (imeProizvod + @"              ").Substring(0, 28);
                                    m = imeProizvod.Substring(0, 14) + '\n' + imeProizvod.Substring(14, 14).Trim();
                                }
                                else
                                {
                                    m = imeProizvod.Trim();
                                }
                                // Rate byte for 18, 5 and 0, in that order. With domestic marking,
                                // a taxpayer gets 192/193/194 for domestic items and 65/66/67
                                // otherwise, and a non-taxpayer gets 195 or 68. Without marking, a
                                // taxpayer gets 65/66/67 and a non-taxpayer 68. A taxpayer's item
                                // at any other percent gets 0.
                                byte sc_sto = 0;
                                if (m_daliDomasniProizvodi)
                                {
                                    if (m_KorisnikDanocenObvrznik)
                                    {
	                                    switch ((int)m_procent)
	                                    {
		                                    case 18:
                                                if (domProizvod) sc_sto = 192;
                                                else sc_sto = 65;
			                                    break;
		                                    case 5:
                                                if (domProizvod) sc_sto = 193;
                                                else sc_sto = 66;
			                                    break;
		                                    case 0:
                                                if (domProizvod) sc_sto = 194;
                                                else sc_sto = 67;
			                                    break;
	                                    }
                                    }
                                    else
                                    {
                                        if (domProizvod) sc_sto = 195;
                                        else sc_sto = 68;
                                    }
                                }
                                else
                                {
                                    if (m_KorisnikDanocenObvrznik)
                                    {
	                                    switch ((int)m_procent)
	                                    {
		                                    case 18:
			                                    sc_sto = 65;
			                                    break;
		                                    case 5:
			                                    sc_sto = 66;
			                                    break;
		                                    case 0:
			                                    sc_sto = 67;
			                                    break;
	                                    }
                                    }
                                    else 
                                    {
                                        sc_sto = 68;
                                    }
                                }
                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = "*" + VratiDecimalenSoTocka(System.Convert.ToString(String.Format("{0:f3}", m_kolicina)));
                                string cena = VratiDecimalenSoTocka(System.Convert.ToString(String.Format("{0:f2}", m_cena)));
                                // Item line as in type 04: marker, '1', name through sw and
                                // flushed, tab, raw rate byte, price, quantity, CR LF.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                bw.Write(sc_sto);
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                // Writes the end line, closes the file, then starts david32.exe on
                                // smetka.txt and waits for it.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\david32.exe";
                                p.StartInfo.Arguments = filePath + "\\smetka.txt";
                                p.Start();
                                p.WaitForExit();
                            } break;
                        case 5: { } break;
                    } break;
                //********************************
                // BY-PLCD300
                case "12":
                    //********************************
                    fiscalFile = filePath + "Razvigorec.exe";
                    // The Razvigorec program and ini are copied when absent. The receipt itself
                    // goes into Razvigorec.txt.
                    fiscalFile1 = filePath + "Razvigorec.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\Razvigorec.exe", filePath + @"Razvigorec.exe");
                    if (!File.Exists(fiscalFile1)) File.Copy(Application.StartupPath + @"\Driver\Razvigorec.ini", filePath + @"Razvigorec.ini");
                    switch (parametar)
                    {
                        case 1: {
                                // Header "#F" goes through the 1251 writer and is flushed before
                                // bw appends CR LF, so the first line is "#F".
                                NewStreamWriter04(@"\Razvigorec.txt");
                                sw.Write("#F");
                                sw.Flush();
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                                string m = "";
                                string imeProizvod = m_proizvodIme;
                                // Names over 22 trimmed characters are cut to their first 22 raw
                                // characters; shorter names are trimmed. This format has no second
                                // row.
                                if (imeProizvod.Trim().Length > 22)
                                {
                                    m = imeProizvod.Substring(0, 22);
                                }
                                else
                                {
                                    m = imeProizvod.Trim();
                                }

                                int lat_sto = 194;
                                string latin = "В";
                                byte sc_sto = 194;
                                
                                // Rate byte: for a taxpayer, 192 for 18, 193 for 5, 194 otherwise;
                                // for a non-taxpayer, 195.
                                if (m_KorisnikDanocenObvrznik)
                                {
                                    if (m_procent == 18)
                                    {
                                        lat_sto = 192;
                                        latin = "А";
                                        sc_sto = 192;
                                    }
                                    else
                                        if (m_procent == 5)
                                        {
                                            lat_sto = 193;
                                            latin = "Б";
                                            sc_sto = 193;
                                        }
                                }
                                else 
                                {
                                        lat_sto = 195;
                                        latin = "Г";
                                        sc_sto = 195;
                                }

                                // The quantity is always written here, so a zero quantity shows as
                                // "0.000" rather than an empty field.
                                string kolicina = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                // Item line: '@', name through sw, then semicolon-separated rate
                                // byte, price and quantity, a "1" for a domestic item with marking
                                // on (empty otherwise), and a closing ';'. One item at 60 and 18%
                                // ends with byte 192, ;60.00;1.000;; and CR LF.
                                bw.Write('@');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write(";".ToCharArray());
                                bw.Write(sc_sto);
                                bw.Write(";".ToCharArray());
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(";".ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(";".ToCharArray());
                                if ((m_daliDomasniProizvodi) && (domProizvod))                                     
                                {
                                    bw.Write("1".ToCharArray());
                                }
                                bw.Write(";".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                // Closing line "#G", written through bw and ended with CR LF.
                                bw.Write("#G".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                // Step 4 only closes the file. Step 5 starts Razvigorec.exe
                                // without arguments and waits.
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { 
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\Razvigorec.exe";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
                //********************************
                // DP-25 / DP-05C
                case "13":
                    //********************************
                    fiscalFile = filePath + "fiscal32.exe";
                    fiscalFile4 = filePath + "fiskal.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\fiscal32.exe", filePath + @"fiscal32.exe");
                    if (!File.Exists(fiscalFile4)) File.Copy(Application.StartupPath + @"\Driver\fiskal.ini", filePath + @"fiskal.ini");
                    switch (parametar)
                    {
                        case 1: {
                                NewStreamWriter04(@"\pf500.in");
                                // Header: marker, '0', '1', tab, '1', two tabs, '0', tab. The
                                // reversal writes '1' in place of this last '0'.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('0');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write('0');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                                string m = "";
                                string imeProizvod = m_proizvodIme;
                                // Names over 22 trimmed characters are cut to 22 raw characters,
                                // others are trimmed, as in type 12.
                                if (imeProizvod.Trim().Length > 22)
                                {
                                    m = imeProizvod.Substring(0, 22);
                                }
                                else
                                {
                                    m = imeProizvod.Trim();
                                }

                                // Rate code written as one char: 49 for 18, 50 for 5 and 51
                                // otherwise for a taxpayer; 52 for every item of a non-taxpayer.
                                int danocnaStapka = 51;
                                if (m_KorisnikDanocenObvrznik)
                                {
                                    if (m_procent == 18)
                                    {
                                        danocnaStapka = 49;
                                    }
                                    else
                                        if (m_procent == 5)
                                        {
                                            danocnaStapka = 50;
                                        }
                                }
                                else
                                {
                                    danocnaStapka=52;
                                }

                                // A zero quantity leaves the field empty. Unlike types 01 and 04,
                                // no '*' prefix is used.
                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                m_Sequenca = Sequenca(m_Sequenca);
                                // Item fields separated by tabs: marker, '1' and name, then rate
                                // code, price, quantity, the domestic flag ('1' only when marking
                                // is on and the item is domestic, else '0'), and a trailing tab.
                                // One item at 60 and 18% gives rate char 49, 60.00, 1.000 and flag
                                // 0.
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                bw.Write((char)danocnaStapka);
                                bw.Write('\t');
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write('\t');
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write('\t');
                                if ((m_daliDomasniProizvodi) && (domProizvod)) bw.Write('1');
								else bw.Write('0');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                // Payment line: marker, '5', '0', two tabs, CR LF.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('0');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                // End line '8', then flush and close.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { 
                                // Starts fiscal32.exe on pf500.in and waits for it to exit.
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\fiscal32.exe";
                                p.StartInfo.Arguments = filePath + "\\pf500.in";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
                //********************************
                // SK210
                case "14":
                    //********************************
                    fiscalFile = filePath + "fiscal32.exe";
                    fiscalFile4 = filePath + "fiskal.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\fiscal32.exe", filePath + @"fiscal32.exe");
                    if (!File.Exists(fiscalFile4)) File.Copy(Application.StartupPath + @"\Driver\fiskal.ini", filePath + @"fiskal.ini");
                    switch (parametar)
                    {
                        case 1: {
                                NewStreamWriter04(@"\pf500.in");
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('0');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write('0');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                                string m = "";
                                string imeProizvod = m_proizvodIme;
                                if (imeProizvod.Trim().Length > 22)
                                {
                                    m = imeProizvod.Substring(0, 22);
                                }
                                else
                                {
                                    m = imeProizvod.Trim();
                                }

                                int danocnaStapka = 51;
                                if (m_KorisnikDanocenObvrznik)
                                {
                                    if (m_procent == 18)
                                    {
                                        danocnaStapka = 49;
                                    }
                                    else
                                        if (m_procent == 5)
                                        {
                                            danocnaStapka = 50;
                                        }
                                }
                                else
                                {
                                    danocnaStapka=52;
                                }

                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                bw.Write((char)danocnaStapka);
                                bw.Write('\t');
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write('\t');
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write('\t');
                                // The item line differs from type 13 only by two extra tabs after
                                // the domestic flag, giving three tabs before CR LF.
                                if ((m_daliDomasniProizvodi) && (domProizvod)) bw.Write('1');
								else bw.Write('0');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                // Payment, end and launch steps match type 13.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('0');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { 
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\fiscal32.exe";
                                p.StartInfo.Arguments = filePath + "\\pf500.in";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;

                default:
                    break;
            }
        }

        /*****************************************************/
        /***************** STORNIRANJE **********************/
        /***************************************************/
        public void Storniranje(int parametar, string m_operator, string m_sifraFiskalen,
                                string m_operatorskoMesto, string m_proizvodIme, 
                                float m_procent, float m_cena, float m_kolicina, 
                                string m_placanje, float m_vkupno, bool domProizvod) 
        {
            // Reversal counterpart of Fiskalizacija, with the same step numbers and arguments.
            // Most sections repeat the sale formats and differ in marker letters, signs of
            // quantities or amounts, or launch options. The switch has no default, and types 07
            // and 08 have no section, so those codes get only the folder check.
            string  fiscalFile   = "";
            byte    cr           = 13,
                    lf           = 10;
            if (!Directory.Exists(filePath)) Directory.CreateDirectory(filePath);
            // Same 10-character zero filler as in Fiskalizacija; only the Vivo section here writes
            // it.
            string   k = "          " + System.Convert.ToString(String.Format("{0:f2}", 0)); //10
            k = k.Substring(4, 10);
            switch (m_tipFiskalenPrinter) {
                // SEF500C / SYNC PF500
                case "01":
                    fiscalFile = filePath + @"fiscal32.exe";
                    string fiscalFile1 = filePath + @"fiskal.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\fiscal32.exe", filePath + @"fiscal32.exe");
                    if (!File.Exists(fiscalFile1)) File.Copy(Application.StartupPath + @"\Driver\fiskal.ini", filePath + @"fiskal.ini");
                    switch (parametar)
                    {
                                // Fiskalna datoteka
                        case 1: { 
                                NewStreamWriter(@"\pf500.in");
                                int b = System.Int32.Parse(m_sifraFiskalen);
                                if (b == 0) {
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    int digits = (@"1000000" + m_sifraFiskalen).Trim().Length;
                                    bw.Write((char)m_Sequenca);
                                    // The reversal header starts with 'U' where the sale header
                                    // has '0'. The code is padded or written as given, as in the
                                    // sale.
                                    bw.Write('U');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write((@"1000000" + m_sifraFiskalen).Substring(digits - 6, 6).ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                else {
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    bw.Write((char)m_Sequenca);
                                    bw.Write('U');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_sifraFiskalen.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                                string m = "";
                                string imeProizvod = ConvertToLatinicaSynPF500(m_proizvodIme);
                                if (imeProizvod.Trim().Length > 25) {
                                    imeProizvod = (imeProizvod + @"                          ").Substring(0, 50);
                                    m = imeProizvod.Substring(0, 25) + '\n' + imeProizvod.Substring(25, 25);
                                }
                                else m = imeProizvod.Trim();
                                int lat_sto = 194;
                                string latin = "В";
                                byte sc_sto = 194;
                                if (m_procent == 18) {
                                    lat_sto = 192;
                                    latin = "А";
                                    sc_sto = 192;
                                }
                                else
                                    if (m_procent == 5) {
                                        lat_sto = 193;
                                        latin = "Б";
                                        sc_sto = 193;
                                    }
                                string kolicina = "";
                                // The quantity is made positive before formatting, so -2 becomes
                                // "*2.000". The price keeps whatever sign it was given.
                                m_kolicina = Math.Abs(m_kolicina);
                                if (m_kolicina != 0)
                                {
                                    kolicina = "*" + System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                }
                                else kolicina = "";
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                bw.Write(m.ToCharArray());
                                bw.Write('\t');
                                if (m_daliDomasniProizvodi)
									if (domProizvod) bw.Write('@');
                                bw.Write(sc_sto);
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: { 
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('\t');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                // The end line uses 'V' where the sale uses '8'.
                                bw.Write('V');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { 
                                Process p = new Process();
                                // Starts fiscal32.exe on pf500.in without waiting, as in the sale.
                                p.StartInfo.FileName = filePath + "\\fiscal32.exe";
                                p.StartInfo.Arguments = filePath + "\\pf500.in";
                                p.Start();
                            } break;
                    } break;
                //*********************************
                // TM-1300
                case "02":
                    //********************************
                    switch (parametar)
                    {
                        		// Fiskalna datoteka
                        case 1: { 
                                if (System.IO.File.Exists(filePath+"\\fiscal.bat")) System.IO.File.Delete(filePath + "\\fiscal.bat");
                                NewStreamWriter(@"\fiscal.bat");
                            } break;

                        case 2: { 
                                // The quantity gets a leading minus, e.g. 2 becomes "-2.000". The
                                // rest of the batch line matches the sale command.
                                string kol = "-" + System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cen = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                string da_ne = "/0/0";
                                if (m_procent == 18) da_ne = "/2/18";
                                else if (m_procent == 5) da_ne = "/1/5";
                                bw.Write("a ".ToCharArray());
                                bw.Write('"');
                                bw.Write("3/S/".ToCharArray());
                                bw.Write(ZaBatDatoteka((m_proizvodIme + "                    ").Substring(0, 20)).ToCharArray());
                                bw.Write("//".ToCharArray());
                                bw.Write(kol.Trim().ToCharArray());
                                bw.Write("/".ToCharArray());
                                bw.Write(cen.Trim().ToCharArray());
                                bw.Write(da_ne.ToCharArray());
                                bw.Write('"');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                // Same closing command as the sale: written without CR LF, then
                                // the file is closed.
                                bw.Write("a ".ToCharArray());
                                bw.Write('"');
                                bw.Write("5/1/0//////////".ToCharArray());
                                bw.Write('"');
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 4: {
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\fiscal.bat";
                                p.Start();
                            } break;
                        case 5: { } break;
                    } break;

                //********************************
                //Daisy, DPP03(E)
                case "03":
                    //********************************
                    fiscalFile = filePath + "online.exe";
                    if (!File.Exists(fiscalFile))
                        File.Copy(Application.StartupPath + @"\Driver\online.exe",
                                  filePath + "online.exe");
                    switch (parametar)
                    {
                        case 1: { // Kreiranje streamWriter
                            // Shows a modal dialog and waits. While it is open, its IzlezOdFaktura
                            // event reaches frmIzlez_IzlezOdFaktura, which copies the user's
                            // answer into DaNe.
                            frmIzlez = new Accounting.frmIzlez("Притиснати","Сторно копчиња");
                            frmIzlez.IzlezOdFaktura +=new Accounting.IzlezOdFakturaEventHandler(frmIzlez_IzlezOdFaktura);
                            frmIzlez.ShowDialog();
                            frmIzlez.Dispose();
							// On a yes answer, items.txt is recreated. Otherwise
							// OperationCanceledException is thrown, so the caller must catch it to
							// abandon the reversal, and no new file is opened.
							if (DaNe) {
								if (File.Exists(filePath + "\\items.txt")) File.Delete(filePath + "\\items.txt");
								NewStreamWriter(@"\items.txt");
							}
							else throw new OperationCanceledException();
                        } break;
                        case 2: { // Pisuvanje na proizvodi
                                // Item lines are written exactly as in the sale, including the
                                // ×100 and ×1000 scaling. Signs are kept as passed.
                                string cena = System.Convert.ToString(m_cena * 100);       // Fiskalnata cena
                                string kolicina = System.Convert.ToString(m_kolicina * 1000);
                                string slog = "3";
                                if (m_procent == 18) slog = "1";
                                else if (m_procent == 5) slog = "2";
                                bw.Write("1;".ToCharArray());
                                bw.Write(m_proizvodIme.ToCharArray());
                                bw.Write(";1;1;".ToCharArray());
                                bw.Write(slog.ToCharArray());
                                bw.Write(";".ToCharArray());
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(";".ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(";0".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: { // Pisuvanje na plakanje
							// The closing "3" and the close run only while DaNe is true. DaNe
							// holds the last answer given to the step-1 dialog.
							if (DaNe) {
								bw.Write("3".ToCharArray());
								bw.Flush();
								bw.Close();
							}
                        } break;
                        case 4: { // Proces
                                // Starts online.exe with items.txt, as in the sale, without
                                // waiting.
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\online.exe";
                                p.StartInfo.Arguments = filePath + "\\items.txt";
                                p.Start();
                            } break;
                        case 5: { } break;
                    } break;
                //********************************
                //Vivo
                case "05":
                    //********************************
                    if (!Directory.Exists(filePath + "VIVO\\"))
                        Directory.CreateDirectory(filePath + "VIVO\\");
                    fiscalFile = filePath + "VIVO\\vivo.exe";
                    string fiscalFile2 = filePath + "VIVO\\st6unst.log";
                    if (!File.Exists(fiscalFile))
                        File.Copy(Application.StartupPath + @"\Driver\Vivo\vivo.exe",
                                  fiscalFile);
                    if (!File.Exists(fiscalFile2))
                        File.Copy(Application.StartupPath + @"\Driver\Vivo\st6unst.log",
                                  fiscalFile2);
                    switch (parametar)
                    {
                        case 1: { // Kreirenje
                                // Opens a.fsk the same way as for a sale.
                                NewStreamWriter(@"\a.fsk");
                            } break;

                        case 2: { // Pisuvanje na proizvodi
                                // Item records match the sale, including the running counter and
                                // the 40-character name.
                                m_zaFsmetka = ZaFSmetka(m_zaFsmetka);
                                m_proizvodIme = (m_proizvodIme + "                                        ").Substring(0, 40);
                                string kolicina = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                string ukupno = System.Convert.ToString(String.Format("{0:f2}", (m_kolicina * m_cena)));
                                string danocnaStapka = "V";
                                if (m_procent == 18) danocnaStapka = "A";
                                else if (m_procent == 5) danocnaStapka = "B";
                                bw.Write("A".ToCharArray());
                                bw.Write((char)m_zaFsmetka);
                                bw.Write(m_proizvodIme.ToCharArray());
                                bw.Write(cena.ToCharArray());
                                bw.Write(danocnaStapka.ToCharArray());
                                bw.Write(kolicina.ToCharArray());
                                bw.Write(ukupno.ToCharArray());
                                bw.Write(k.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                // The payment record uses the "S010" tag, then the absolute total
                                // twice and one zero filler. A total of -25 gives S010, 25.00,
                                // 25.00 and k.
                                string uk = System.Convert.ToString(String.Format("{0:f2}", Math.Abs(m_vkupno)));
                                bw.Write("S010".ToCharArray());
                                bw.Write(uk.ToCharArray());
                                bw.Write(uk.ToCharArray());
                                bw.Write(k.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { // Proces
                                // Copies a.fsk into VIVO and starts vivo.exe on the copy.
                                // File.Copy throws if the target already exists.
                                if (!Directory.Exists(filePath + "\\VIVO")) Directory.CreateDirectory(filePath + "\\VIVO");
                                File.Copy(filePath + "\\a.fsk", filePath + "\\VIVO\\a.fsk");
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\VIVO\\vivo.exe";
                                p.StartInfo.Arguments = filePath + "\\VIVO\\a.fsk";
                                p.Start();
                                if (File.Exists(filePath + "\\a.fsk")) File.Delete(filePath + "\\a.fsk");
                                if (File.Exists(filePath + "\\VIVO\\a.fsk")) File.Delete(filePath + "\\VIVO\\a.fsk");
                            } break;
                    } break;
                //********************************
                //S-FP-06
                case "06":
                    //********************************
                    fiscalFile = filePath + "amc100f.exe";
                    // Same four driver files as the sale.
                    string fiskal1 = filePath + "header.exm";
                    string fisk1 = filePath + "tail.exm";
                    string fisk2 = filePath + "CONFIG.INI";
                    if (!File.Exists(fiscalFile))
                        File.Copy(Application.StartupPath + @"\Driver\amc100f.exe",
                                  fiscalFile);
                    if (!File.Exists(fiskal1))
                        File.Copy(Application.StartupPath + @"\Driver\header.exm",
                                  fiskal1);
                    if (!File.Exists(fisk1))
                        File.Copy(Application.StartupPath + @"\Driver\tail.exm",
                                  fisk1);
                    if (!File.Exists(fisk2))
                        File.Copy(Application.StartupPath + @"\Driver\CONFIG.INI",
                                  fisk2);
                    switch (parametar)
                    {
						// Fiskalna datoteka
                        case 1: { 
                                if (File.Exists(filePath + "\\body.exm"))
                                    File.Delete(filePath + "\\body.exm");
                                NewStreamWriter(@"\body.exm");
                            } break;
                        case 2: { 
                                // Body lines are built as in the sale: 10-character zero-padded
                                // price, 7-character quantity, upper-cased 14-character name, and
                                // a rate prefix by percent.
                                string cena1 = "000000" + System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                string kolicina1 = "000" + System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                int digits1 = cena1.Length;
                                int digits2 = kolicina1.Length;
                                cena1 = VratiDecimalenSoTocka(cena1.Substring(digits1 - 10, 10));
                                kolicina1 = VratiDecimalenSoTocka(kolicina1.Substring(digits2 - 7, 7));
                                string imeProizvod = ConvertToLatinicaFiscal06(m_proizvodIme.ToUpper());
                                imeProizvod = (imeProizvod + @"              ").Substring(0, 14);
                                string da_ne = "";
                                if (m_procent == 18) da_ne = "3 3 "; else if (m_procent == 5) da_ne = "2 2 "; else da_ne = "1 1 ";
                                bw.Write(imeProizvod.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Write(da_ne.ToCharArray());
                                bw.Write(cena1.ToCharArray());
                                bw.Write(" ".ToCharArray());
                                bw.Write(kolicina1.ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: { // Pisuvanje na plakanje
                            } break;
                        case 4: { // Kraj
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { // Proces
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\amc100f.exe";
                                // The only difference from the sale launch is the leading "Y"
                                // argument in place of "C".
                                p.StartInfo.Arguments = "Y " + filePath + "header.exm "
                                                           + filePath + "body.exm "
                                                           + filePath + "tail.exm";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
                //*********************************
                // Elit , CK-MPF 200 , Megalink
                case "04":
                    //********************************
                    fiscalFile = filePath + "david32.exe";
                    // Same program and ini as the sale section of this type.
                    string fiscalFile4 = filePath + "FISKAL.INI";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\david32.exe", filePath + @"david32.exe");
                    if (!File.Exists(fiscalFile4)) File.Copy(Application.StartupPath + @"\Driver\FISKAL.INI", fiscalFile4);
                    // The price is made positive before the step switch. Every item line of this
                    // reversal therefore shows a non-negative price.
                    m_cena = Math.Abs(m_cena);
                    switch (parametar)
                    {
                        case 1: {
                                // The reversal file is file.in, deleted and reopened with code
                                // page 1251.
                                if (File.Exists(filePath + "\\file.in")) File.Delete(filePath + "\\file.in");
                                NewStreamWriter04(@"\file.in");
                                int b = System.Int32.Parse(m_sifraFiskalen);
                                // The header begins with a literal space instead of the marker
                                // char. m_Sequenca is advanced here rather than reset to 32, so
                                // item markers continue from the counter's current value.
                                m_Sequenca = Sequenca(m_Sequenca);
                                int digits = (@"10000" + m_sifraFiskalen).Trim().Length;
                                bw.Write(' ');
                                bw.Write('0');
                                bw.Write(m_operator.ToCharArray());
                                bw.Write(",".ToCharArray());
                                bw.Write((@"10000" + m_sifraFiskalen).Substring(digits - 4, 4).ToCharArray());
                                bw.Write(",".ToCharArray());
                                bw.Write(m_operatorskoMesto.ToCharArray());
                                // The header ends with ",R" after the operator place. Otherwise it
                                // matches the sale header, with the code cut to four digits.
                                bw.Write(",R".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                                string m = "";
                                // Names are split at 14/28 as in the sale, except that the second
                                // row keeps its trailing spaces.
                                string imeProizvod = m_proizvodIme;
                                if (imeProizvod.Trim().Length > 14)
                                {
                                    imeProizvod = (imeProizvod + @"               ").Substring(0, 28);
                                    m = imeProizvod.Substring(0, 14) + '\n' + imeProizvod.Substring(14, 14);
                                }
                                else m = imeProizvod.Trim();
                                // The rate byte table is the same as in the sale section of this
                                // type.
                                byte sc_sto = 0;
                                if (m_daliDomasniProizvodi)
                                {
	                                switch ((int)m_procent)
	                                {
		                                case 0:
                                            if (domProizvod) sc_sto = 192;
                                            else sc_sto = 65;
			                                break;
		                                case 5:
                                             if (domProizvod) sc_sto = 193;
                                            else sc_sto = 66;
			                                break;
		                                case 18:
                                             if (domProizvod) sc_sto = 194;
                                            else sc_sto = 67;
			                                break;
	                                }
                                }
                                else 
                                {
	                                switch ((int)m_procent)
	                                {
		                                case 0:
			                                sc_sto = 192;
			                                break;
		                                case 5:
			                                sc_sto = 193;
			                                break;
		                                case 18:
			                                sc_sto = 194;
			                                break;
	                                }
                                }
                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = "*" + VratiDecimalenSoTocka(System.Convert.ToString(String.Format("{0:f3}", m_kolicina)));
                                string cena = VratiDecimalenSoTocka(System.Convert.ToString(String.Format("{0:f2}", m_cena)));
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                // The name goes through sw and is flushed before bw writes the
                                // tab, keeping the bytes in order.
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                bw.Write(sc_sto);
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: { 
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                // Writes the end line and closes the file, then starts david32.exe
                                // on file.in without waiting.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\david32.exe";
                                p.StartInfo.Arguments = filePath + "\\file.in";
                                p.Start();
                            } break;
                        case 5: { } break;
                    } break;
                //********************************
                // SP500C
                case "10":
                    //********************************
                    fiscalFile = filePath + @"fiscal32.exe";
                    fiscalFile1 = filePath + @"fiskal.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\fiscal32.exe", filePath + @"fiscal32.exe");
                    if (!File.Exists(fiscalFile1)) File.Copy(Application.StartupPath + @"\Driver\fiskal.ini", filePath + @"fiskal.ini");
                    switch (parametar)
                    {
                        case 1: {
                                // Header opened with code page 1251, with 'U' in place of '0'.
                                NewStreamWriter04(@"\pf500.in");
                                int b = System.Int32.Parse(m_sifraFiskalen);
                                if (b == 0) {
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    int digits = (@"1000000" + m_sifraFiskalen).Trim().Length;
                                    bw.Write((char)m_Sequenca);
                                    bw.Write('U');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write((@"1000000" + m_sifraFiskalen).Substring(digits - 6, 6).ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                else {
                                    m_Sequenca = Sequenca(m_Sequenca);
                                    bw.Write((char)m_Sequenca);
                                    bw.Write('U');
                                    bw.Write(m_operator.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_sifraFiskalen.ToCharArray());
                                    bw.Write(",".ToCharArray());
                                    bw.Write(m_operatorskoMesto.ToCharArray());
                                }
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: {
                                string m = "";
                                string imeProizvod = m_proizvodIme;
                                if (imeProizvod.Trim().Length > 25)
                                {
                                    imeProizvod = (imeProizvod + @"                          ").Substring(0, 50);
                                    m = imeProizvod.Substring(0, 25) + '\n' + imeProizvod.Substring(25, 25);
                                }
                                else m = imeProizvod.Trim();
                                // The rate byte is chosen as in the sale for this type:
                                // 192/193/194 by percent for a taxpayer, 195 otherwise.
                                int lat_sto = 194;
                                string latin = "В";
                                byte sc_sto = 194;
                                if (m_KorisnikDanocenObvrznik)
                                {
                                    if (m_procent == 18)
                                    {
                                        lat_sto = 192;
                                        latin = "А";
                                        sc_sto = 192;
                                    }
                                    else
                                        if (m_procent == 5)
                                        {
                                            lat_sto = 193;
                                            latin = "Б";
                                            sc_sto = 193;
                                        }
                                }
                                else
                                {
                                    lat_sto = 195;
                                    latin = "Г";
                                    sc_sto = 195;
                                }
                                string kolicina = "";
                                // The quantity is made positive, as in the type-01 reversal.
                                m_kolicina = Math.Abs(m_kolicina);
                                if (m_kolicina != 0)
                                {
                                    kolicina = "*" + System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                }
                                else kolicina = "";
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                if (m_daliDomasniProizvodi)
									if (domProizvod) bw.Write('@');
                                bw.Write(sc_sto);
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('\t');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: {
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                // End line with 'V'. The launch in step 5 then waits for exit.
                                bw.Write('V');
                                bw.Write("".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: {
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\fiscal32.exe";
                                p.StartInfo.Arguments = filePath + "\\pf500.in";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
                //********************************
                // CK-PP100 / DS501 / FP-2000
                case "11":
                    //********************************
                    fiscalFile = filePath + "david32.exe";
                    fiscalFile4 = filePath + "FISKAL.INI";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\david32.exe", filePath + @"david32.exe");
                    if (!File.Exists(fiscalFile4)) File.Copy(Application.StartupPath + @"\Driver\FISKAL.INI", fiscalFile4);
                    switch (parametar)
                    {
                        case 1: {
                                if (File.Exists(filePath + "\\smetka.txt")) File.Delete(filePath + "\\smetka.txt");
                                NewStreamWriter04(@"\smetka.txt");
                                int b = System.Int32.Parse(m_sifraFiskalen);
                                int digits = (@"10000" + m_sifraFiskalen).Trim().Length;
                                // Header as in the sale, but ending with ",R".
                                m_Sequenca = 32;
                                bw.Write((char)m_Sequenca);
                                bw.Write('0');
                                bw.Write(m_operator.ToCharArray());
                                bw.Write(",".ToCharArray());
                                bw.Write((@"10000" + m_sifraFiskalen).Substring(digits - 4, 4).ToCharArray());
                                bw.Write(",".ToCharArray());
                                bw.Write(m_operatorskoMesto.ToCharArray());
                                bw.Write(",R".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: {
                                string m = "";
                                string imeProizvod = m_proizvodIme.ToUpper();
                                if (imeProizvod.Trim().Length > 14)
                                {
                                    imeProizvod = (imeProizvod + @"              ").Substring(0, 28);
                                    m = imeProizvod.Substring(0, 14) + '\n' + imeProizvod.Substring(14, 14).Trim();
                                }
                                else
                                {
                                    m = imeProizvod.Trim();
                                }
                                // The rate byte table is identical to the sale section of this
                                // type.
                                byte sc_sto = 0;
                                if (m_daliDomasniProizvodi)
                                {
                                    if (m_KorisnikDanocenObvrznik)
                                    {
	                                    switch ((int)m_procent)
	                                    {
		                                    case 18:
                                                if (domProizvod) sc_sto = 192;
                                                else sc_sto = 65;
			                                    break;
		                                    case 5:
                                                if (domProizvod) sc_sto = 193;
                                                else sc_sto = 66;
			                                    break;
		                                    case 0:
                                                if (domProizvod) sc_sto = 194;
                                                else sc_sto = 67;
			                                    break;
	                                    }
                                    }
                                    else 
                                    {
                                        if (domProizvod) sc_sto = 195;
                                        else sc_sto = 68;
                                    }
                                }
                                else
                                {
                                    if (m_KorisnikDanocenObvrznik)
                                    {
	                                    switch ((int)m_procent)
	                                    {
		                                    case 18:
			                                    sc_sto = 65;
			                                    break;
		                                    case 5:
			                                    sc_sto = 66;
			                                    break;
		                                    case 0:
			                                    sc_sto = 67;
			                                    break;
	                                    }
                                    }
                                    else
                                    {
                                        sc_sto = 68;
                                    }

                                }
                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = "*" + VratiDecimalenSoTocka(System.Convert.ToString(String.Format("{0:f3}", m_kolicina)));
                                string cena = VratiDecimalenSoTocka(System.Convert.ToString(String.Format("{0:f2}", m_cena)));
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                bw.Write(sc_sto);
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                // Writes the end line and closes the file, then starts david32.exe
                                // on smetka.txt and waits.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\david32.exe";
                                p.StartInfo.Arguments = filePath + "\\smetka.txt";
                                p.Start();
                                p.WaitForExit();
                            } break;
                        case 5: { } break;
                    } break;
                //*********************************/
                // BY-PLCD300
                case "12":
                    //*******************************/
                    fiscalFile = filePath + "Razvigorec.exe";
                    fiscalFile1 = filePath + "Razvigorec.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\Razvigorec.exe", filePath + @"Razvigorec.exe");
                    if (!File.Exists(fiscalFile1)) File.Copy(Application.StartupPath + @"\Driver\Razvigorec.ini", filePath + @"Razvigorec.ini");
                    switch (parametar)
                    {
                        case 1: {
                                // The reversal header is "#S" instead of "#F". It is written
                                // through sw and flushed before CR LF.
                                NewStreamWriter04(@"\Razvigorec.txt");
                                sw.Write("#S");
                                sw.Flush();
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                                string m = "";
                                string imeProizvod = m_proizvodIme;
                                if (imeProizvod.Trim().Length > 22)
                                {
                                    m = imeProizvod.Substring(0, 22);
                                }
                                else
                                {
                                    m = imeProizvod.Trim();
                                }
                                // Rate bytes and item layout match the sale, and so does the
                                // closing "#G" line.
                                int lat_sto = 194;
                                string latin = "В";
                                byte sc_sto = 194;
                                if (m_KorisnikDanocenObvrznik)
                                {
                                    if (m_procent == 18)
                                    {
                                        lat_sto = 192;
                                        latin = "А";
                                        sc_sto = 192;
                                    }
                                    else
                                        if (m_procent == 5)
                                        {
                                            lat_sto = 193;
                                            latin = "Б";
                                            sc_sto = 193;
                                        }
                                }
                                else
                                {
                                        lat_sto = 195;
                                        latin = "Г";
                                        sc_sto = 195;

                                }

                                string kolicina = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                bw.Write('@');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write(";".ToCharArray());
                                bw.Write(sc_sto);
                                bw.Write(";".ToCharArray());
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write(";".ToCharArray());
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write(";".ToCharArray());
                                if ((m_daliDomasniProizvodi) && (domProizvod))                                     
                                {
                                    bw.Write("1".ToCharArray());
                                }
                                bw.Write(";".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                bw.Write("#G".ToCharArray());
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { 
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\Razvigorec.exe";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
                //********************************
                // DP-25 / DP-05C
                case "13":
                    //********************************
                    fiscalFile = filePath + "fiscal32.exe";
                    fiscalFile4 = filePath + "fiskal.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\fiscal32.exe", filePath + @"fiscal32.exe");
                    if (!File.Exists(fiscalFile4)) File.Copy(Application.StartupPath + @"\Driver\fiskal.ini", filePath + @"fiskal.ini");
                    switch (parametar)
                    {
                        case 1: {
                                NewStreamWriter04(@"\pf500.in");
                                // The header matches the sale except that the field before the
                                // last tab is '1' instead of '0'.
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('0');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                                string m = "";
                                string imeProizvod = m_proizvodIme;
                                if (imeProizvod.Trim().Length > 22)
                                {
                                    m = imeProizvod.Substring(0, 22);
                                }
                                else
                                {
                                    m = imeProizvod.Trim();
                                }

                                // Rate codes and item fields match the sale. Price and quantity
                                // pass through with their signs unchanged.
                                int danocnaStapka = 51;
                                if (m_KorisnikDanocenObvrznik)
                                {
                                    if (m_procent == 18)
                                    {
                                        danocnaStapka = 49;
                                    }
                                    else
                                        if (m_procent == 5)
                                        {
                                            danocnaStapka = 50;
                                        }
                                }
                                else
                                {
                                    danocnaStapka = 52;
                                }

                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                bw.Write((char)danocnaStapka);
                                bw.Write('\t');
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write('\t');
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write('\t');
                                if ((m_daliDomasniProizvodi) && (domProizvod)) bw.Write('1');
								else bw.Write('0');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('0');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { 
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\fiscal32.exe";
                                p.StartInfo.Arguments = filePath + "\\pf500.in";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
                //********************************
                // SK210
                case "14":
                    //********************************
                    fiscalFile = filePath + "fiscal32.exe";
                    fiscalFile4 = filePath + "fiskal.ini";
                    if (!File.Exists(fiscalFile)) File.Copy(Application.StartupPath + @"\Driver\fiscal32.exe", filePath + @"fiscal32.exe");
                    if (!File.Exists(fiscalFile4)) File.Copy(Application.StartupPath + @"\Driver\fiskal.ini", filePath + @"fiskal.ini");
                    switch (parametar)
                    {
                        case 1: {
                                // Header with '1' in the same field as the type-13 reversal.
                                NewStreamWriter04(@"\pf500.in");
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('0');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write('1');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 2: { 
                                string m = "";
                                string imeProizvod = m_proizvodIme;
                                if (imeProizvod.Trim().Length > 22)
                                {
                                    m = imeProizvod.Substring(0, 22);
                                }
                                else
                                {
                                    m = imeProizvod.Trim();
                                }

                                // Item line as in the sale of this type, with the two extra
                                // trailing tabs.
                                int danocnaStapka = 51;
                                if (m_KorisnikDanocenObvrznik)
                                {
                                    if (m_procent == 18)
                                    {
                                        danocnaStapka = 49;
                                    }
                                    else
                                        if (m_procent == 5)
                                        {
                                            danocnaStapka = 50;
                                        }
                                }
                                else
                                {
                                    danocnaStapka = 52;
                                }

                                string kolicina = "";
                                if (m_kolicina != 0) kolicina = System.Convert.ToString(String.Format("{0:f3}", m_kolicina));
                                string cena = System.Convert.ToString(String.Format("{0:f2}", m_cena));
                                kolicina = VratiDecimalenSoTocka(kolicina);
                                cena = VratiDecimalenSoTocka(cena);
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('1');
                                sw.Write(m.ToCharArray());
                                sw.Flush();
                                bw.Write('\t');
                                bw.Write((char)danocnaStapka);
                                bw.Write('\t');
                                bw.Write(cena.Trim().ToCharArray());
                                bw.Write('\t');
                                bw.Write(kolicina.Trim().ToCharArray());
                                bw.Write('\t');
                                if ((m_daliDomasniProizvodi) && (domProizvod)) bw.Write('1');
								else bw.Write('0');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 3: {
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('5');
                                bw.Write('0');
                                bw.Write('\t');
                                bw.Write('\t');
                                bw.Write(cr);
                                bw.Write(lf);
                            } break;
                        case 4: { 
                                m_Sequenca = Sequenca(m_Sequenca);
                                bw.Write((char)m_Sequenca);
                                bw.Write('8');
                                bw.Write(cr);
                                bw.Write(lf);
                                bw.Flush();
                                bw.Close();
                            } break;
                        case 5: { 
                                Process p = new Process();
                                p.StartInfo.FileName = filePath + "\\fiscal32.exe";
                                p.StartInfo.Arguments = filePath + "\\pf500.in";
                                p.Start();
                                p.WaitForExit();
                            } break;
                    } break;
            }
        }

        #endregion

        #region Private implementation
        /// <summary>
        /// Event handler attached in the Daisy reversal step. It stores the dialog's IzlezDaNe
        /// answer in DaNe for the checks after ShowDialog returns.
        /// </summary>
        private void frmIzlez_IzlezOdFaktura(object source, Accounting.IzlezOdFakturaEventArgs arg)
        {
            DaNe = arg.IzlezDaNe;
        }
        /// <summary>
        /// Returns seq + 1, wrapping to 33 once the result would pass 127. From 33 the values run
        /// 34, 35, up to 127, then 33 again. Every marker is below 128, so it takes one byte when
        /// bw writes it as a UTF-8 char.
        /// </summary>
        private int Sequenca(int seq) {
            seq++;
            if (seq > 127) {
                seq = 33; 
            }
            return seq;
        }
        /// <summary>
        /// Returns zaFsm + 1 with no upper bound. The Vivo writer casts the result to char, and
        /// through bw's UTF-8 encoding, values of 128 and above take more than one byte.
        /// </summary>
        private int ZaFSmetka(int zaFsm) {
            zaFsm++;
            return zaFsm;
        }
        // Tekst za vnatre vo navodnici vo .bat datoteka
        private string ZaBatDatoteka(string tekst) {
            // Prepares text for a double-quoted .bat argument. CR and LF become spaces so the
            // command stays on one line, double quotes become apostrophes so the quoting is not
            // closed early, and each % is doubled so cmd keeps it literal. For example, 50%
            // "extra" becomes 50%% 'extra'. A null argument throws.
            return tekst.Replace("\r", " ").Replace("\n", " ").Replace("\"", "'").Replace("%", "%%");
        }
        #endregion

        #region Propeties

        /// <summary>
        /// Returns true on every call.
        /// </summary>
        public bool IsLicenced {
            get {
                return true;
            }
        }
		#endregion
	}
}
