/*
 * Shows a finished sale's total in large digits and closes the sale. The host supplies the items
 * through DodeliStavki or DodeliParamFiskal and the total through PrikaziVkupenIznos. If the
 * license check passes, Print either sends the items to the fiscal device through CFiskalizacija
 * or writes a text receipt and copies it to the line printer port; SmetkaORFiscal chooses which.
 * onExitOrNew reports false after printing or restarting and true after a confirmed exit. Escape
 * on any button raises onCloseVkupenIznos. Decimal places and the domestic-products flag are read
 * once, in the constructor.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using evveVio.Fiskalizacija;
using Accounting;
using evveVio.Base;
using ObjectX.Services;
using evveVio.Common;
using ObjectX.IServices.MultiLang;

namespace evveVio.Maloprodazba.Prodazba
{

    public class ctrlVkupnaSuma : System.Windows.Forms.UserControl
    {
		/// <summary>
		/// Raised with null event data when Escape is pressed while any of the three buttons has
		/// focus.
		/// </summary>
		public event CloseVkupenIznosEventHandler onCloseVkupenIznos;
        /// <summary>
        /// Raised with false after printing or restarting, and with true only after the exit dialog
        /// confirms.
        /// </summary>
        public event ExitAppORNewProdazbaEventHandler onExitOrNew; 
        private System.Windows.Forms.GroupBox grpBoxVkupnaSuma;
        private System.Windows.Forms.Panel pnlAddLabel;
        private System.Windows.Forms.Label lblIznos;
        private System.Windows.Forms.Button btnIzlez;
        private System.Windows.Forms.Button btnOdnovo;
        private System.Windows.Forms.Button btnPecati;

        /// <summary>
        /// Path given to the constructor and passed on to CFiskalizacija.
        /// </summary>
        private string m_FiscalPath = string.Empty;
        /// <summary>
        /// Payment type from DodeliParamFiskal, passed to every fiscal call.
        /// </summary>
        private string m_Placanje = string.Empty;
        /// <summary>
        /// Rounded total from PrikaziVkupenIznos; the fiscal calls use it as the receipt total.
        /// </summary>
        private float m_vkupenIznos = 0f;
        /// <summary>
        /// btnPecati_Click sends the sale to the fiscal device when this is true and writes the
        /// text receipt when it is false.
        /// </summary>
        private bool m_smetkaORfiscal = true;//true smetka fura fiskal prnter prnt
        /// <summary>
        /// Answer from the exit dialog, written by m_frmIzlez_IzlezOdFaktura while the dialog is
        /// open and read after it closes.
        /// </summary>
        private bool DaNe = false;
        /// <summary>
        /// Receipt file writer; bw writes straight into its underlying stream.
        /// </summary>
        private StreamWriter sw;
        BinaryWriter bw;
        /// <summary>
        /// Destination path the receipt file is copied to.
        /// </summary>
        private string m_LinePrinterPort = string.Empty;
        /// <summary>
        /// Closing line printed near the bottom of the text receipt.
        /// </summary>
        private string m_Blagodarnost = string.Empty;
        /// <summary>
        /// CStavka items of the current sale; the caller's list reference is stored, not a copy.
        /// </summary>
        ArrayList m_allStavki;
        private CFiskalizacija fiskalizacija;
        private frmIzlez m_frmIzlez;
        /// <summary>
        /// Rounds the incoming total before it is stored and shown.
        /// </summary>
        private CZaokruziDecimali cZaokruziNaDve;
        /// <summary>
        /// One en-US format object is shared by every formatting call. Its NumberDecimalDigits
        /// switches between price and quantity precision, so each use sets the digit count first.
        /// </summary>
        private NumberFormatInfo nfi;
        /// <summary>
        /// Defaults of 2 price decimals and 3 quantity decimals, replaced by configuration values
        /// when present.
        /// </summary>
        private int m_cenaDecMesta = 2;
        private int m_kolicinaDecMesta = 3;
        /// <summary>
        /// Set from configuration and passed to CFiskalizacija.
        /// </summary>
        private bool m_daliDomProizvodi = false;

        private System.ComponentModel.IContainer components = null;

        public ctrlVkupnaSuma(string pat, string tip)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Must run before nfi is set up and before CFiskalizacija is built, because it
            // supplies the decimal counts and the domestic-products flag.
            ConfigStatus();
            // en-US formatting gives a comma group separator and a point decimal, e.g. 1,234.50,
            // whatever the machine culture.
            nfi = new CultureInfo("en-US", false).NumberFormat;
            nfi.NumberDecimalDigits = m_cenaDecMesta;
            lblIznos.Text = 0.ToString("N", nfi);
            cZaokruziNaDve = new CZaokruziDecimali();
            m_FiscalPath = pat;
            CVratiKorisnik c = new CVratiKorisnik();
            CKorisnik cor = c.FindKorisnik();
            bool mkDDV = false;
            if (cor != null)
            {
                // Five trailing spaces keep Substring(0, 2) from throwing when the tax number has
                // fewer than two characters. A null number becomes the padding alone.
                string DDVbroj = cor.DanocenBroj + "     ";
                // The tax number counts as an MK number when it starts with MK in Latin or
                // Cyrillic letters, upper or lower case. Otherwise, or when no user is found,
                // mkDDV stays false.
                if (DDVbroj.Substring(0, 2) == "MK" || DDVbroj.Substring(0, 2) == "mk" ||
                    DDVbroj.Substring(0, 2) == "МК" || DDVbroj.Substring(0, 2) == "мк")
                    mkDDV = true;
            }
            fiskalizacija = new CFiskalizacija(tip, pat, m_daliDomProizvodi, mkDDV);

            // Localized captions replace the designer's default texts.
            grpBoxVkupnaSuma.Text = Lang.GetString("VkupenIznos");
            btnIzlez.Text = Lang.GetString("btnIzlez");
            btnOdnovo.Text = Lang.GetString("btnOdnovo");
            btnPecati.Text = Lang.GetString("btnPecati");
        }

        /// <summary>
        /// Loads optional settings; a missing configuration service throws, while a missing key
        /// keeps its default. The decimal counts are unboxed with an int cast, so a stored value of
        /// another type throws InvalidCastException. The domestic flag turns on only for the exact
        /// value D.
        /// </summary>
        private void ConfigStatus()
        {
            IConfigFunction cf = oXServices.Services.GetService(typeof(IConfigFunction)) as IConfigFunction;
            if (cf == null)
                throw new Exception("iConfigFunctions");

            IConfigObject kCena = null;
            kCena = cf.GetConfig("CENA_DECIMALNI_MESTA");

            IConfigObject kKol = null;
            kKol = cf.GetConfig("KOLICINA_DECIMALNI_MESTA");

            IConfigObject kDomPro = null;
            kDomPro = cf.GetConfig("DALI_DOMASNI_PROIZODI");
            if (kDomPro != null)
                if (kDomPro.Vrednost == "D") m_daliDomProizvodi = true;

            if (kCena != null) m_cenaDecMesta = (int)kCena.ObjectVrednost;
            if (kKol != null) m_kolicinaDecMesta = (int)kKol.ObjectVrednost;
        }

        /// <summary>
        /// Rounds the total, stores it for the fiscal calls and shows it with the configured price
        /// decimals; for example, 1234.5 with 2 decimals shows as 1,234.50. Focus then moves to
        /// Print so the keyboard goes straight to printing.
        /// </summary>
        public void PrikaziVkupenIznos(float iznos)
        {
            m_vkupenIznos = cZaokruziNaDve.ZaokruziNaDveDecimali(iznos);
            lblIznos.Text =string.Empty;
            nfi.NumberDecimalDigits = m_cenaDecMesta;
            lblIznos.Text = m_vkupenIznos.ToString("N", nfi);
            btnPecati.Focus();
        }

        /// <summary>
        /// Replaces the item list without changing the payment type.
        /// </summary>
        public void DodeliStavki(ArrayList stavki)
        {
            m_allStavki = stavki;
        }

        /// <summary>
        /// Sets items and payment type together; the fiscal path needs both.
        /// </summary>
        public void DodeliParamFiskal(ArrayList stavki, string placanje)
        {
            m_allStavki = stavki;
            m_Placanje = placanje;
        }

        /// <summary>
        /// Builds a 40-column text receipt in Smetka.txt in the current directory, copies that file
        /// to LinePrinterPort and deletes it. All text passes through ConvertToLatinica, and each
        /// line ends with CR and LF written as raw bytes. The receipt holds the company header and
        /// giro account, one or two lines per item, the net, 18% and 5% VAT and grand totals, the
        /// date and time, and the thank-you line, followed by blank lines and a form feed.
        /// </summary>
        private void PecatiSmetka()
        {
            byte cr = 13;
            byte lf = 10;

            // Closes a writer left over from an earlier receipt before the file is recreated.
            if (bw != null) bw.Close();
            // false overwrites any existing Smetka.txt.
            sw = new StreamWriter("Smetka.txt", false, System.Text.Encoding.UTF8);
            // The BinaryWriter encodes chars itself, as UTF-8, directly into the file stream.
            bw = new BinaryWriter(sw.BaseStream);

            CVratiKorisnik cvk = new CVratiKorisnik();
            CKorisnik cor = cvk.FindKorisnik();


            CVratiZiroSmetka cvz = new CVratiZiroSmetka();
            ArrayList zirSmet = cvz.FindAllZiroSmetki();
            CZiroSmetka cz = new CZiroSmetka();
            string ff;
            // Uses the first giro account whose number does not begin with a space. If none
            // qualifies, cz stays a freshly constructed CZiroSmetka.
            foreach (CZiroSmetka csmet in zirSmet)
            {
                ff = csmet.ZiroSmetka.Substring(0, 1);
                if (ff != " ")
                {
                    cz = csmet;
                    break;
                }
            }

            string Podatok = ConvertToLatinica(cor.Ime);
            string Adresa = ConvertToLatinica(cor.Adresa);
            string Mesto = ConvertToLatinica(cor.Mesto);
            string Tel = ConvertToLatinica(cor.Telefon);
            string Fax = ConvertToLatinica(cor.Telefax);
            string ZiroSmetka = ConvertToLatinica(cz.ZiroSmetka);
            string Banka = ConvertToLatinica(cz.DeponentnaBanka);
            string DDV = ConvertToLatinica(cor.DanocenBroj);
            string email = ConvertToLatinica(cor.email);


            bw.Write(Podatok.ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(Adresa.ToCharArray());
            bw.Write(" - ".ToCharArray());
            bw.Write(Mesto.ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write("Tel: ".ToCharArray());
            bw.Write(Tel.ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write("Fax: ".ToCharArray());
            bw.Write(Fax.ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(DDV.ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write("z-ska: ".ToCharArray());
            bw.Write(ZiroSmetka.ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(Banka.ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(cr);
            bw.Write(lf);
            bw.Write("Stavki:".ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write("========================================".ToCharArray());
            bw.Write(cr);
            bw.Write(lf);


            float vkIznos = 0f;
            float netoCena = 0f;
            float PDV5 = 0f;
            float PDV18 = 0f;
            string Delcinja1 = "";
            string Delcinja2 = "";
            string Delcinja3 = "";

            // Items with an empty product code are left out of both the printed list and the
            // totals.
            foreach (CStavka cs in m_allStavki)
            {
                if (cs.Proizvod.ProizvodSifra != "")
                {
                    string ProIme = ConvertToLatinica(cs.Proizvod.ProizvodIme);
                    nfi.NumberDecimalDigits = m_kolicinaDecMesta;
                    string kolk = ConvertToLatinica(cs.Kolicina.ToString("N", nfi));
                    // Each line's gross value is quantity times price, and net and VAT are taken
                    // back out of it. Rates other than 5 and 18 add to the net and the grand total
                    // but to neither VAT line.
                    vkIznos += cs.Kolicina * cs.ProdaznaCena;
                    netoCena += ReturnIznosBezDDV(cs.Kolicina  * cs.ProdaznaCena, cs.TarifaProcent);
                    if (cs.TarifaProcent == 5)
                    {
                        PDV5 += ReturnDDV(cs.Kolicina * cs.ProdaznaCena, cs.TarifaProcent);
                    }
                    else if (cs.TarifaProcent == 18)
                    {
                        PDV18 += ReturnDDV(cs.Kolicina * cs.ProdaznaCena, cs.TarifaProcent);
                    }

                    // Short names are padded to 19 columns, followed by the quantity right-aligned
                    // in 7 and the price in 11, with single spaces between: 19+1+7+1+11 = 39
                    // columns.
                    if (ProIme.Length < 19)
                    {
                        nfi.NumberDecimalDigits = m_cenaDecMesta;
                        Delcinja1 = "";
                        Delcinja1 = (ProIme + "                   ").Substring(0, 19);

                        bw.Write(Delcinja1.ToCharArray());
                        bw.Write(" ".ToCharArray());
                        bw.Write(PoramniDesno(7, kolk).ToCharArray());
                        bw.Write(" ".ToCharArray());
                        bw.Write(PoramniDesno(11, cs.ProdaznaCena.ToString("N", nfi)).ToCharArray());
                        bw.Write(cr);
                        bw.Write(lf);
                    }
                    else
                    {
                        nfi.NumberDecimalDigits = m_cenaDecMesta;
                        // Names of 19 or more characters are split: the first 14 go on their own
                        // line, then characters 14 to 32 follow, padded with spaces. A
                        // 25-character name thus gives a second line of its last 11 characters
                        // plus 8 spaces; characters past position 32 are dropped.
                        Delcinja2 = ProIme.Substring(0, 14);
                        Delcinja3 = (ProIme + "                                    ").Substring(14, 19);
                        bw.Write(Delcinja2.ToCharArray());
                        bw.Write(cr);
                        bw.Write(lf);
                        bw.Write(Delcinja3.ToCharArray());
                        bw.Write(" ".ToCharArray());
                        bw.Write(PoramniDesno(7, kolk).ToCharArray());
                        bw.Write(" ".ToCharArray());
                        bw.Write(PoramniDesno(11, cs.ProdaznaCena.ToString("N", nfi)).ToCharArray());
                        bw.Write(cr);
                        bw.Write(lf);
                    }
                }
            }
            bw.Write("========================================".ToCharArray());
            bw.Write(cr);
            bw.Write(lf);

            // The summary figures use price precision.
            nfi.NumberDecimalDigits = m_cenaDecMesta;
            string VkupenIznos = ConvertToLatinica(vkIznos.ToString("N", nfi));
            string NetoCena = ConvertToLatinica(netoCena.ToString("N", nfi));
            string PDV5Cena = ConvertToLatinica(PDV5.ToString("N", nfi));
            string PDV18Cena = ConvertToLatinica(PDV18.ToString("N", nfi));


            bw.Write(cr);
            bw.Write(lf);
            // Labels are 20 characters wide and amounts are right-aligned in 12.
            bw.Write("      Neto cena:    ".ToCharArray());
            bw.Write(PoramniDesno(12, NetoCena).ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write("      DDV 18%:      ".ToCharArray());
            bw.Write(PoramniDesno(12, PDV18Cena).ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write("      DDV  5%:      ".ToCharArray());
            bw.Write(PoramniDesno(12, PDV5Cena).ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write("                      ---------------".ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write("      Vkupen iznos: ".ToCharArray());
            bw.Write(PoramniDesno(12, VkupenIznos).ToCharArray());
            
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(cr);
            bw.Write(lf);
            DateTime DatumVreme = DateTime.Now;
            // Date and time use the current culture's short date and long time formats.
            string datvre = "      "+DatumVreme.ToShortDateString() + " " + DatumVreme.ToLongTimeString();
            bw.Write(datvre.ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(ConvertToLatinica(Blagodarnost).ToCharArray());
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(cr);
            bw.Write(lf);
            bw.Write(cr);
            bw.Write(lf);
            // The form feed after the blank lines ends the page on the printer.
            bw.Write('\f');
            bw.Write(cr);
            bw.Write(lf);

            bw.Flush();
            bw.Close();

            // Delivers the receipt by copying the file to LinePrinterPort. Smetka.txt is deleted
            // only if the copy succeeds.
            File.Copy("Smetka.txt",m_LinePrinterPort);

            File.Delete("Smetka.txt");
        }

        /// <summary>
        /// Removes VAT from a gross amount: 118 at 18 percent gives 118 / 1.18 = 100.
        /// </summary>
        private float ReturnIznosBezDDV(float iznosSoDDV, float procent)
        {
            float iznosBezDDV = 0f;
            iznosBezDDV = iznosSoDDV / (1 + (procent / 100));
            return iznosBezDDV;
        }

        /// <summary>
        /// VAT share of a gross amount: 118 at 18 percent gives 100 × 0.18 = 18, so net plus this
        /// equals the gross.
        /// </summary>
        private float ReturnDDV(float iznosSoDDV, float procent)
        {
            float ddv = 0f;
            ddv = (iznosSoDDV / (1 + (procent / 100))) * (procent / 100);
            return ddv;
        }

        /// <summary>
        /// Left-pads with spaces to the given width; longer strings come back unchanged. For
        /// example, width 7 turns 2.000 into two spaces followed by 2.000.
        /// </summary>
        private string PoramniDesno(int kolkuMesta, string ime)
        {
            string s = ime;
            string prazno = " ";
            string delCinja = "";
            if (ime.Length < kolkuMesta)
            {
                for (int i = kolkuMesta - ime.Length, j = 1; j <= i; j++)
                {
                    delCinja += prazno;
                }
                s = delCinja + s;
            }
            return s;
        }

        /// <summary>
        /// Transliterates Macedonian Cyrillic into Latin letters by position in the two
        /// 62-character tables; characters not in the table pass through unchanged. Љ, Њ, Џ and Ѕ
        /// map to L, N, D and D and then get a j or z appended, so Љубов becomes Ljubov and Ѕ
        /// becomes Dz. Diacritics are dropped, so Ж and З both become Z. An empty string returns
        /// empty.
        /// </summary>
        private string ConvertToLatinica(string ime)
        {
            string latinica = "";

            char[] ch1 = new char[62];
            char[] ch2 = new char[62];
            string MK61 = "АаБбВвГгДдЃѓЕеЖжЗзЅѕИиЈјКкЛлЉљМмНнЊњОоПпРрСсТтЌќУуФфХхЦцЧчЏџШш";
            string L61 = "AaBbVvGgDdGgEeZzZzDdIiJjKkLlLlMmNnNnOoPpRrSsTtKkUuFfHhCcCcDdSs";

            for (int j = 0; j < 62; j++)
            {
                ch1 = MK61.ToCharArray();
                ch2 = L61.ToCharArray();
            }

            string Pisi = "";
            string Golemi = "";


            int strIme = ime.Length;
            char[] chItem = new char[strIme];

            for (int i = 0; i < strIme; i++)
            {
                chItem = ime.ToCharArray();
                Pisi = "";
                Golemi = "";
                for (int j = 0; j < 62; j++)
                {
                    if (chItem[i] == ch1[j])
                    {
                        Golemi = chItem[i].ToString().Trim();
                        switch (Golemi)
                        {
                            case "Њ":
                                Pisi = "j";
                                break;
                            case "њ":
                                Pisi = "j";
                                break;
                            case "Љ":
                                Pisi = "j";
                                break;
                            case "љ":
                                Pisi = "j";
                                break;
                            case "Џ":
                                Pisi = "j";
                                break;
                            case "џ":
                                Pisi = "j";
                                break;
                            case "Ѕ":
                                Pisi = "z";
                                break;
                            case "ѕ":
                                Pisi = "z";
                                break;
                        }
                        chItem[i] = ch2[j];

                    }
                }
                // The appended letter is always lower case, so Њ gives Nj even in an upper-case
                // word.
                latinica = latinica + chItem[i].ToString() + Pisi.Trim();
            }

            return latinica;
        }

        /// <summary>
        /// Sends the sale to the fiscal device as up to two receipts: positive quantities go on a
        /// sales receipt and negative quantities on a refund receipt. Each receipt is a fixed call
        /// sequence: step 1 once, step 2 once per item, then steps 3, 4 and 5. Both receipts pass
        /// the full rounded total.
        /// </summary>
        private void PovikajFiskalizacija()
        {
            bool ima = false;
            bool nema = false;
            CStavka cs;
            // The flags count every item, including those with an empty product code. A zero
            // quantity sets nema, yet no zero-quantity line is sent on either receipt.
            foreach (object obj in m_allStavki)
            {
                cs = (CStavka)obj;
                if (cs.Kolicina > 0) ima = true;
                else nema = true;
            }
            float vkupno = m_vkupenIznos;
            if (ima)
            {
                fiskalizacija.Fiskalizacija(1, "1", "0", "1", "", 0, 0, 0, m_Placanje, m_vkupenIznos, false);

                foreach (object obj in m_allStavki)
                {
                    cs = (CStavka)obj;
                    if (cs.Proizvod.ProizvodSifra != "")
                    {
                        if (cs.Kolicina > 0)
                        {
                            // Sales lines use the sale price; refund lines below use the
                            // discounted price.
                            float iznDDS = cs.ProdaznaCena;
                            fiskalizacija.Fiskalizacija(2, "1", "0", "1", cs.Proizvod.ProizvodIme, cs.TarifaProcent,
                                iznDDS, cs.Kolicina, m_Placanje, vkupno, cs.Proizvod.DomasenProizvod);
                        }
                    }
                }
                fiskalizacija.Fiskalizacija(3, "1", "0", "1", "", 0, 0, 0, m_Placanje, m_vkupenIznos, false);
                fiskalizacija.Fiskalizacija(4, "1", "0", "1", "", 0, 0, 0, m_Placanje, vkupno, false);
                fiskalizacija.Fiskalizacija(5, "1", "0", "1", "", 0, 0, 0, m_Placanje, vkupno, false);
            }
            if (nema)
            {
                fiskalizacija.Storniranje(1, "1", "0", "1", "", 0, 0, 0, m_Placanje, m_vkupenIznos, false);

                foreach (object obj in m_allStavki)
                {
                    cs = (CStavka)obj;
                    if (cs.Proizvod.ProizvodSifra != "")
                    {
                        if (cs.Kolicina < 0)
                        {
                            float iznDDS = cs.CenaSoRabat;
                            // The quantity is negated so the refund line carries a positive
                            // amount.
                            fiskalizacija.Storniranje(2, "1", "0", "1", cs.Proizvod.ProizvodIme, cs.TarifaProcent,
                                iznDDS, -cs.Kolicina, m_Placanje, vkupno, cs.Proizvod.DomasenProizvod);
                        }
                    }
                }
                fiskalizacija.Storniranje(3, "1", "0", "1", "", 0, 0, 0, m_Placanje, m_vkupenIznos, false);
                fiskalizacija.Storniranje(4, "1", "0", "1", "", 0, 0, 0, m_Placanje, vkupno, false);
                fiskalizacija.Storniranje(5, "1", "0", "1", "", 0, 0, 0, m_Placanje, vkupno, false);
            }
        }

        /// <summary>
        /// 27 is Escape. The same check sits on each button, so Escape closes the view wherever
        /// focus is.
        /// </summary>
        private void btnOdnovo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char chr = e.KeyChar;
            if (chr == 27)
                if (onCloseVkupenIznos != null)
                    onCloseVkupenIznos(this, null);
        }

        private void btnPecati_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char chr = e.KeyChar;
            if (chr == 27)
                if (onCloseVkupenIznos != null)
                    onCloseVkupenIznos(this, null);
        }

        private void btnIzlez_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char chr = e.KeyChar;
            if (chr == 27)
                if (onCloseVkupenIznos != null)
                    onCloseVkupenIznos(this, null);
        }

        /// <summary>
        /// Does nothing unless the license check passes. With no items, printing is skipped, but
        /// the host is still told to start a new sale.
        /// </summary>
        private void btnPecati_Click(object sender, System.EventArgs e)
        {
            if (ObjectX.LicenseManager.LicenseCheker.isLicense())
            {
                if (m_smetkaORfiscal)
                {
                    if (m_allStavki.Count != 0)
                        PovikajFiskalizacija();
                    if (onExitOrNew != null)
                        onExitOrNew(this, new ExitAppORNewProdazbaEventArgs(false));
                }
                else
                {
                    if (m_allStavki.Count != 0)
                        PecatiSmetka();
                    if (onExitOrNew != null)
                        onExitOrNew(this, new ExitAppORNewProdazbaEventArgs(false));
                }
                
            }
        }

        /// <summary>
        /// Starts a new sale without printing.
        /// </summary>
        private void btnOdnovo_Click(object sender, System.EventArgs e)
        {
            if (onExitOrNew != null)
                onExitOrNew(this, new ExitAppORNewProdazbaEventArgs(false));
        }

        /// <summary>
        /// Shows the exit confirmation modally beside the total panel, offset by 361 and 100 pixels
        /// and converted to screen coordinates. The dialog's event sets DaNe, and only a true
        /// answer raises onExitOrNew with true.
        /// </summary>
        private void btnIzlez_Click(object sender, System.EventArgs e)
        {
            m_frmIzlez = new frmIzlez(Lang.GetString("STR_IZLEZ"), Lang.GetString("STR_IZLEZ"));
            m_frmIzlez.IzlezOdFaktura += new IzlezOdFakturaEventHandler(m_frmIzlez_IzlezOdFaktura);
            Point pp = new Point(pnlAddLabel.Location.X + 361, pnlAddLabel.Location.Y + 100);
            m_frmIzlez.Location = PointToScreen(pp);
            m_frmIzlez.ShowDialog();
            m_frmIzlez.Dispose();
            if (DaNe)
            {
                if (onExitOrNew != null)
                    onExitOrNew(this, new ExitAppORNewProdazbaEventArgs(true));
            }
        }

        private void m_frmIzlez_IzlezOdFaktura(object source, IzlezOdFakturaEventArgs arg)
        {
            DaNe = arg.IzlezDaNe;
        }

        /// <summary>
        /// Chooses fiscal printing (true, the default) or the text receipt (false) for the Print
        /// button.
        /// </summary>
        public bool SmetkaORFiscal
        {
            get
            {
                return m_smetkaORfiscal;
            }
            set
            {
                m_smetkaORfiscal = value;
            }
        }

        /// <summary>
        /// Must be set before a text receipt is printed, because it is the target of File.Copy.
        /// </summary>
        public string LinePrinterPort
        {
            get
            {
                return m_LinePrinterPort;
            }
            set
            {
                m_LinePrinterPort = value;
            }
        }

        /// <summary>
        /// Printed after the date on the text receipt, also transliterated.
        /// </summary>
        public string Blagodarnost
        {
            get
            {
                return m_Blagodarnost;
            }
            set
            {
                m_Blagodarnost = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpBoxVkupnaSuma = new System.Windows.Forms.GroupBox();
            this.btnIzlez = new System.Windows.Forms.Button();
            this.btnOdnovo = new System.Windows.Forms.Button();
            this.btnPecati = new System.Windows.Forms.Button();
            this.pnlAddLabel = new System.Windows.Forms.Panel();
            this.lblIznos = new System.Windows.Forms.Label();
            this.grpBoxVkupnaSuma.SuspendLayout();
            this.pnlAddLabel.SuspendLayout();
            this.SuspendLayout();
            //
            // grpBoxVkupnaSuma
            //
            this.grpBoxVkupnaSuma.Controls.Add(this.btnIzlez);
            this.grpBoxVkupnaSuma.Controls.Add(this.btnOdnovo);
            this.grpBoxVkupnaSuma.Controls.Add(this.btnPecati);
            this.grpBoxVkupnaSuma.Controls.Add(this.pnlAddLabel);
            this.grpBoxVkupnaSuma.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.grpBoxVkupnaSuma.Location = new System.Drawing.Point(2, -1);
            this.grpBoxVkupnaSuma.Name = "grpBoxVkupnaSuma";
            this.grpBoxVkupnaSuma.Size = new System.Drawing.Size(873, 283);
            this.grpBoxVkupnaSuma.TabIndex = 0;
            this.grpBoxVkupnaSuma.TabStop = false;
            this.grpBoxVkupnaSuma.Text = "Вкупен износ";
            //
            // btnIzlez
            //
            this.btnIzlez.Location = new System.Drawing.Point(792, 254);
            this.btnIzlez.Name = "btnIzlez";
            this.btnIzlez.Size = new System.Drawing.Size(75, 23);
            this.btnIzlez.TabIndex = 2;
            this.btnIzlez.Text = "Излез";
            this.btnIzlez.UseVisualStyleBackColor = true;
            this.btnIzlez.Click += new System.EventHandler(this.btnIzlez_Click);
            this.btnIzlez.KeyPress += new KeyPressEventHandler(this.btnIzlez_KeyPress);
            //
            // btnOdnovo
            //
            this.btnOdnovo.Location = new System.Drawing.Point(630, 254);
            this.btnOdnovo.Name = "btnOdnovo";
            this.btnOdnovo.Size = new System.Drawing.Size(75, 23);
            this.btnOdnovo.TabIndex = 3;
            this.btnOdnovo.Text = "Одново";
            this.btnOdnovo.UseVisualStyleBackColor = true;
            this.btnOdnovo.Click += new System.EventHandler(this.btnOdnovo_Click);
            this.btnOdnovo.KeyPress += new KeyPressEventHandler(this.btnOdnovo_KeyPress);
            //
            // btnPecati
            //
            this.btnPecati.Location = new System.Drawing.Point(711, 254);
            this.btnPecati.Name = "btnPecati";
            this.btnPecati.Size = new System.Drawing.Size(75, 23);
            this.btnPecati.TabIndex = 1;
            this.btnPecati.Text = "Печати";
            this.btnPecati.UseVisualStyleBackColor = true;
            this.btnPecati.Click += new System.EventHandler(this.btnPecati_Click);
            this.btnPecati.KeyPress += new KeyPressEventHandler(this.btnPecati_KeyPress);
            //
            // pnlAddLabel
            //
            this.pnlAddLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlAddLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlAddLabel.Controls.Add(this.lblIznos);
            this.pnlAddLabel.Location = new System.Drawing.Point(6, 20);
            this.pnlAddLabel.Name = "pnlAddLabel";
            this.pnlAddLabel.Size = new System.Drawing.Size(861, 228);
            this.pnlAddLabel.TabIndex = 0;
            //
            // lblIznos
            //
            this.lblIznos.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblIznos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblIznos.Font = new System.Drawing.Font("Times New Roman", 120F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblIznos.ForeColor = System.Drawing.Color.Red;
            this.lblIznos.Location = new System.Drawing.Point(5, 5);
            this.lblIznos.Name = "lblIznos";
            this.lblIznos.Size = new System.Drawing.Size(845, 212);
            this.lblIznos.TabIndex = 0;
            this.lblIznos.Text = "0.00";
            this.lblIznos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ctrlVkupnaSuma
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.grpBoxVkupnaSuma);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.Name = "ctrlVkupnaSuma";
            this.Size = new System.Drawing.Size(878, 285);
            this.grpBoxVkupnaSuma.ResumeLayout(false);
            this.pnlAddLabel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
