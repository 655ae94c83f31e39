/*
 * Builds a Windows Forms user control for editing one document made of a header, an item list and
 * a footer, and wires it to lookup controls for partners, saved documents and other reference
 * data. Both constructors run the same sequence: designer setup, configuration and decimal scales,
 * collection objects, the partner lookup placed in a hidden panel, the document list placed in
 * another hidden panel, then drop-down search buttons and localized captions. The constructor that
 * takes a flag stores it and passes it on to the document list, while the parameterless one passes
 * false. Items are entered through a separate pnlStavka created by NewPnlStavka, and this control
 * handles its SendStavka and ClosePnlStavka events. Loaded collections, the item list and the
 * status flags are kept in fields for the life of the control.
 */
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;
using System.Data;

using evveVio;
using evveVio.Fiskalizacija;
using evveVio.SQLConnection;
using evveVio.Base;
using evveVio.Common;
using evveVio.IzlezniFakturi;

using ObjectX.Services;

using ObjectX.IServices;
using ObjectX.IServices.MultiLang;
using MultiLang = ObjectX.IServices.MultiLang;

namespace Accounting
{
	public partial class pnlIzleznaFaktura : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox m_grpFaktura;
		private System.Windows.Forms.ColumnHeader colRedenBroj;
		private System.Windows.Forms.ColumnHeader colSifra;
		private System.Windows.Forms.ColumnHeader colProizvodIme;
		private System.Windows.Forms.ColumnHeader colKolicina;
		private System.Windows.Forms.ColumnHeader colEdmerka;
		private System.Windows.Forms.ColumnHeader colTarifa;
		private System.Windows.Forms.ColumnHeader colRabat;
		private System.Windows.Forms.ColumnHeader colCena;
		private System.Windows.Forms.GroupBox m_grpHeaderFaktura;
		private System.Windows.Forms.GroupBox m_grpFooterFaktura;
		private System.Windows.Forms.ListView m_lstStavki;
		private System.Windows.Forms.Label lblNalogIme;
		private System.Windows.Forms.Label lblNalog;
		private System.Windows.Forms.Label lblDatumNaDDO;
		private System.Windows.Forms.Label lblDatum;
		private System.Windows.Forms.Label lblBrojNaFaktura;
		private System.Windows.Forms.Label lblBezkamatenRok;
		private System.Windows.Forms.Label lblRabat;
		private System.Windows.Forms.Label lblTransport;
		private System.Windows.Forms.Label lblVkupnoKomentar;
		private System.Windows.Forms.Label lblVkupno;
		private System.Windows.Forms.Label lblZaPlacanjeFix;
		private System.Windows.Forms.Label lblZaPlacanje;
		private System.Windows.Forms.Label lblNacinNaPlacanje;
		private System.Windows.Forms.Label lblNacinNaPlacanjeIme;
		private System.Windows.Forms.Label lblManipulativniTrosoci;
		private System.Windows.Forms.Label lblProcent;
		private System.Windows.Forms.Label lblFakturiralFix;
		private System.Windows.Forms.Label lblStokataJaPrimilFix;
		private System.Windows.Forms.Label lblDirektor;
		private System.Windows.Forms.Label lblFakturant;
		private System.Windows.Forms.Label lblKomentar;
		private System.Windows.Forms.Label lblKupuvac;
		private System.Windows.Forms.Label lblFirmaIme;
		private System.Windows.Forms.Label lblZiroSmetkaFix;
		private System.Windows.Forms.Label lblZiroSmetka;
		private System.Windows.Forms.Label lblDDVFix;
		private System.Windows.Forms.Label lblDDV;
		private System.Windows.Forms.Label lblPosrednik;
		private System.Windows.Forms.Label lblPosrednikOpis;
		private txtControl txtBrojFaktura;
		private txtControl txtNacinNaPlacanje;
		private txtNumericControl txtBezkamatenRok;
		private txtNumericControl txtRabat;
		private txtNumericControl txtTransport;
		private txtNumericControl txtManipulativniTrosoci;
		private txtControl txtKomentar;
		private txtControl txtFakturantSifra;
		private txtControl txtStokataJaPrimil;
		private txtControl txtDirektor;
		private txtControl txtFirmaSifra;
		private txtControl txtZiroSmetkaID;
		private txtControl txtPosrednik;
		private System.Windows.Forms.Panel pnlAddAllPlacanja;
		private System.Windows.Forms.Panel pnlAddAllLica;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Public notifications that a hosting form can subscribe to. The delegate types come from
		/// the referenced libraries, so their signatures are defined there.
		/// </summary>
		public event EscapeFromIzleznaFakturaEventHandler EscapeFromIzleznafaktura;
        public event SendCurrentOperationEventHandler SendCurrentOperation;
        private grpButtonsIzleznaFaktura m_grpButtonsIzleznaFaktura;
        private Button btnIzlez;
        private Panel pnlIzlezButton;
        private Panel pnlListViewButton;
        private Button btnIzbrisiStavka;
        private Button btnPromeniStavka;
        private Button btnNovaStavka;
        private GroupBox grpBoxListView;
        private Button btnNadolu;
        private Button btnNagore;
        private Button btnEscapeLstView;
        public txtControl txtValuta;
        private Label lblValuta;
        private txtNumericControl txtKurs;
        private Label lblKurs;
        /// <summary>
        /// The document currently being edited; the m_coll and m_col fields below hold the
        /// reference collections the lookups are filled from.
        /// </summary>
        private CIzleznaFaktura m_IzleznaFaktura;
        private Panel pnlAddAllValuti;
        private ImageList imageListIcons;
        private Label lblPressInsert;
        private Panel pnlAddCtrl;
        private Label lblDeponentnaBanka;
        private Label lblIspratnicaBroj;
        private txtControl txtIspratnicaBroj;
        private Panel pnlAllFakturi;
        #region Colors
        private int clrLgtR = 230;
        private int clrLgtG = 230;
        private int clrLgtB = 210;
        private int clrDrkR = 201;
        private int clrDrkG = 209;
        private int clrDrkB = 181;
        #endregion
        private CCollIzlezniFakturi m_collIzlezFakturi;
        private CColKomintent m_cKomintent;
        /// <summary>
        /// Partner lookup control. Both constructors create it, hook up its four events and add it
        /// to pnlAddCtrl, which starts hidden.
        /// </summary>
        private ctrlAllKOmintenti ctraAllKom;

        /// <summary>
        /// Status flags that start false, except m_CeniSoDDV, which starts true. They are not set
        /// in the constructors shown here, so their values at any later point depend on the
        /// handlers that assign them.
        /// </summary>
        private bool DaNe = false;
        private bool m_snimeniGeneralii = false;
        private bool m_snimenaFaktura = false;
        private bool m_ceniOdSnimenaFaktura = false;
        private CColKorisnik m_colKorisnik;
        private CKorisnik m_Korisnik;

        private CColPlacanje m_colPlacanje;
        private ctrlAllNaciniNaPlacanje m_ctrlAllPlacanja;
        private CColLice m_colLice;
        private ctrlAllLicazaRabota m_ctrlAllLica;
        private CColValuti m_collValuti;
        private ctrlAllValuti m_ctrlAllValuti;
        private CColZiroSmetka m_cZiroSmetka;
        private CZiroSmetka m_ZiroSmetka;
        private ctrlAllFakturi m_ctrlAllFakturi;
        /// <summary>
        /// Created empty in both constructors. m_StavkiVoFaktura is not created here, so it stays
        /// null until something assigns it.
        /// </summary>
        private ArrayList m_Stavka;
        private ArrayList m_StavkiVoFaktura;
        /// <summary>
        /// Set to dsDefault in both constructors before GrpButtonFunction runs, so the button setup
        /// always sees the default status first.
        /// </summary>
        private DocumentStatus m_DocumentStatus;
        private string m_IzvoznaJazikConfig = string.Empty;
        private string m_izvoznaJazik = string.Empty;
        private bool m_CeniSoDDV = true;
        private pnlStavka pStavka;
        private bool m_firmaSifra = false;
        private bool m_posrednikSifra = false;
        private bool m_slobodenVnes = false;
        private CSoBukvi soBukvi;
        private CZaokruziDecimali cZaokruziNaDve;
        private bool m_exportToExcel = false;
        private CFiskalizacija fiskalizacija;
        private string m_FiscalPath = "";
        string m_defaultPrinter = string.Empty;
        /// <summary>
        /// Decimal places used for price-like inputs (2) and quantities (3). LoadirajDecimalniMesta
        /// copies the price value into the numeric text boxes at the moment it runs.
        /// </summary>
        int m_cenaDecMesta = 2;
        int m_kolicinaDecMesta = 3;
        private frmIzlez m_frmIzlez;
        string m_domasnaValuta = string.Empty;
        private maskedtxtControl txtDatum;
        private maskedtxtControl txtDatumNaDDO;

        private CIzleznaFakturaExcel fakturaExcel;
        int m_Paleti = 0;
        int m_Paketi = 0;
        float m_BrutoKG = 0;
        float m_NetoKG = 0;

        #region funkcija za 4 ctrl + funkcii
        private evveVio.Controls.DropDownButton dropBtnFaktura;
        private evveVio.Controls.DropDownButton dropBtnPosrednik;
        private evveVio.Controls.DropDownButton dropBtnKomitent;
        private evveVio.Controls.DropDownButton dropBtnLice;
        private evveVio.Controls.DropDownButton dropBtnPlacanje;
        private evveVio.Controls.DropDownButton dropBtnValuti;
    
        private System.Windows.Forms.MenuItem[] menuItemFaktura;
        private System.Windows.Forms.ContextMenu contextMenuFaktura;
        private System.Windows.Forms.ContextMenu contextMenuKomitent;
        private System.Windows.Forms.MenuItem[] menuItemKomitent;
        private System.Windows.Forms.ContextMenu contextMenuPosrednik;
        private System.Windows.Forms.MenuItem[] menuItemPosrednik;
        private System.Windows.Forms.ContextMenu contextMenuPlacanje;
        private System.Windows.Forms.MenuItem[] menuItemPlacanje;
        private System.Windows.Forms.ContextMenu contextMenuLice;
        private System.Windows.Forms.MenuItem[] menuItemLice;
        private System.Windows.Forms.MenuItem[] menuItemValuta;
        private System.Windows.Forms.ContextMenu contextMenuValuta;

        #endregion
        /// <summary>
        /// en-US number format with user overrides disabled (the false argument). This keeps a
        /// period as the decimal separator whatever the machine's regional settings are.
        /// </summary>
        private NumberFormatInfo nfi;

        #region Inicijalizacija
        /// <summary>
        /// Parameterless constructor. It matches the flagged constructor except that it hides
        /// lblDeponentnaBanka and builds the document list with false.
        /// </summary>
        public pnlIzleznaFaktura()
        {
            InitializeComponent();

            // Created right after InitializeComponent so that anything later in construction that
            // formats or parses numbers can use it.
            nfi = new CultureInfo("en-US", false).NumberFormat;

            // ConfigStatus runs before the decimal scales are applied and before any collection is
            // created. Anything it sets that later steps read must be ready at this point.
            ConfigStatus();
            LoadirajDecimalniMesta();
            // Only this constructor hides the label. The flagged constructor leaves it at its
            // designer visibility.
            lblDeponentnaBanka.Visible = false;
            m_DocumentStatus = DocumentStatus.dsDefault;
            GrpButtonFunction();

            // The helper objects are created before the lookups so that they exist whenever a
            // later event handler uses them.
            m_collIzlezFakturi = new CCollIzlezniFakturi();
            soBukvi = new CSoBukvi();
            cZaokruziNaDve = new CZaokruziDecimali();

            m_Stavka = new ArrayList();

            //Komintent
            m_cKomintent = new CColKomintent();
            // The partner collection is initialized before it is passed to ctraAllKom.Initialize,
            // so the lookup receives a loaded collection rather than an empty one.
            m_cKomintent.Initialize();

            ctraAllKom = new ctrlAllKOmintenti();
            // All four handlers are attached before Initialize is called on the lookup.
            ctraAllKom.SelectOneOffAllKomintenti += new SelectFromAllKomintentiEventHandler(ctraAllKom_SelectOneOffAllKomintenti);
            ctraAllKom.EscapeFromKomintenti += new EscapeFromKomintentiEventHandler(ctraAllKom_EscapeFromKomintenti);
            ctraAllKom.NewKomintent += new NewKomintentEventHandler(ctraAllKom_NewKomintent);
            ctraAllKom.MoveInAll += new MoveInAllKomintentiEventHandler(ctraAllKom_MoveInAll);

            ctraAllKom.Initialize(m_cKomintent);

            pnlAddCtrl.Visible = false;
            // The inner list view is kept 10 pixels narrower and 11 pixels shorter than its host
            // control, so it fits inside the lookup when the lookup is placed in pnlAddCtrl.
            ctraAllKom.lstViewAllKomintenti.Size = new System.Drawing.Size(310, 367);
            ctraAllKom.Size = new System.Drawing.Size(320, 378);

            pnlAddCtrl.Controls.Add(ctraAllKom);

            //Korisnik
            m_colKorisnik = new CColKorisnik();
            m_Korisnik = new CKorisnik();

            //Ziro Smetka
            m_cZiroSmetka = new CColZiroSmetka();
            m_cZiroSmetka.Initialize();
            m_ZiroSmetka = new CZiroSmetka();

            // The false argument is the same value the flagged constructor passes through
            // m_slobodenVnes.
            m_ctrlAllFakturi = new ctrlAllFakturi(false);
            m_ctrlAllFakturi.EscapeFromFakturi += new EscapeFromAllFakturiEventHandler(m_ctrlAllFakturi_EscapeFromFakturi);
            m_ctrlAllFakturi.SelectOneOffAllFAkturi += new SelectFromAllFakturiEventHandler(m_ctrlAllFakturi_SelectOneOffAllFAkturi);

            m_ctrlAllFakturi.Size = new System.Drawing.Size(816, 413);
            m_ctrlAllFakturi.lstViewAllFakturi.Size = new System.Drawing.Size(806, 403);

            pnlAllFakturi.Visible = false;
            // The document list is added to a panel that is hidden at first, so it only appears
            // once the panel is made visible.
            pnlAllFakturi.Controls.Add(m_ctrlAllFakturi);

            fakturaExcel = new CIzleznaFakturaExcel();
            AddControlsToPanel();
            // The outer group is enabled while the header group starts disabled, so the header
            // fields cannot be edited until something enables them.
            m_grpFaktura.Enabled = true;
            m_grpHeaderFaktura.Enabled = false;
           

            txtBrojFaktura.Focus();

            // The six ButtonSearchPoFilter calls come after every collection and lookup has been
            // created, so the drop-down buttons they set up can refer to them.
            ButtonSearchPoFilterFaktura();
            ButtonSearchPoFilterKomitent();
            ButtonSearchPoFilterPosrednik();
            ButtonSearchPoFilterLice();
            ButtonSearchPoFilterPlacanje();
            ButtonSearchPoFilterValuta();
            // Runs last so that the localized captions replace the text that InitializeComponent
            // set in the designer.
            LoadControlLanguage();
        }

        /// <summary>
        /// Same setup as the parameterless constructor. SV is stored in m_slobodenVnes before the
        /// document list is built, because that list is constructed with m_slobodenVnes.
        /// </summary>
        public pnlIzleznaFaktura(bool SV)
        {
            InitializeComponent();

            nfi = new CultureInfo("en-US", false).NumberFormat;

            ConfigStatus();
            LoadirajDecimalniMesta();

            // Must be assigned before the ctrlAllFakturi constructor below reads it. Assigning it
            // later would pass false instead.
            m_slobodenVnes = SV;

            m_DocumentStatus = DocumentStatus.dsDefault;
            GrpButtonFunction();

            m_collIzlezFakturi = new CCollIzlezniFakturi();
            soBukvi = new CSoBukvi();
            cZaokruziNaDve = new CZaokruziDecimali();

            //Komintent
            m_Stavka = new ArrayList();
            m_cKomintent = new CColKomintent();
            m_cKomintent.Initialize();

            ctraAllKom = new ctrlAllKOmintenti();
            ctraAllKom.SelectOneOffAllKomintenti += new SelectFromAllKomintentiEventHandler(ctraAllKom_SelectOneOffAllKomintenti);
            ctraAllKom.EscapeFromKomintenti += new EscapeFromKomintentiEventHandler(ctraAllKom_EscapeFromKomintenti);
            ctraAllKom.NewKomintent += new NewKomintentEventHandler(ctraAllKom_NewKomintent);
            ctraAllKom.MoveInAll += new MoveInAllKomintentiEventHandler(ctraAllKom_MoveInAll);

            ctraAllKom.Initialize(m_cKomintent);

            pnlAddCtrl.Visible = false;
            ctraAllKom.lstViewAllKomintenti.Size = new System.Drawing.Size(310, 367);
            ctraAllKom.Size = new System.Drawing.Size(320, 378);

            pnlAddCtrl.Controls.Add(ctraAllKom);

            //Korisnik
            m_colKorisnik = new CColKorisnik();
            m_Korisnik = new CKorisnik();

            //Ziro Smetka
            m_cZiroSmetka = new CColZiroSmetka();
            m_cZiroSmetka.Initialize();
            m_ZiroSmetka = new CZiroSmetka();

            // Passes the stored flag, so the list's behaviour follows the value given to this
            // constructor.
            m_ctrlAllFakturi = new ctrlAllFakturi(m_slobodenVnes);
            m_ctrlAllFakturi.EscapeFromFakturi += new EscapeFromAllFakturiEventHandler(m_ctrlAllFakturi_EscapeFromFakturi);
            m_ctrlAllFakturi.SelectOneOffAllFAkturi += new SelectFromAllFakturiEventHandler(m_ctrlAllFakturi_SelectOneOffAllFAkturi);

            m_ctrlAllFakturi.Size = new System.Drawing.Size(816, 413);
            m_ctrlAllFakturi.lstViewAllFakturi.Size = new System.Drawing.Size(806, 403);

            pnlAllFakturi.Visible = false;
            pnlAllFakturi.Controls.Add(m_ctrlAllFakturi);

            fakturaExcel = new CIzleznaFakturaExcel();

            AddControlsToPanel();
            m_grpFaktura.Enabled = true;
            m_grpHeaderFaktura.Enabled = false;

          
           
            txtBrojFaktura.Focus();

            ButtonSearchPoFilterFaktura();
            ButtonSearchPoFilterKomitent();
            ButtonSearchPoFilterPosrednik();
            ButtonSearchPoFilterLice();
            ButtonSearchPoFilterPlacanje();
            ButtonSearchPoFilterValuta();
            LoadControlLanguage();
        }

        /// <summary>
        /// Creates a new item entry panel each time it is called and replaces the previous one in
        /// pStavka. Handlers are attached to the new instance only.
        /// </summary>
        private void NewPnlStavka(bool SV)
        {
            bool cenaDomasnaValuta = false;
            // Uses ordinal string equality, so the match is case-sensitive and exact. For example,
            // a text of "x" does not match a stored value of "X", and cenaDomasnaValuta stays
            // false.
            if (txtValuta.Text == m_domasnaValuta)
                cenaDomasnaValuta = true;
            // With SV true, the two-argument pnlStavka constructor receives the flag. Otherwise
            // only the currency flag is passed.
            if (SV)
            {
                pStavka = new pnlStavka(SV, cenaDomasnaValuta);
            }
            else
                pStavka = new pnlStavka(cenaDomasnaValuta);

            // Items come back through SendStavka, and ClosePnlStavka tells this control that the
            // panel has closed.
            pStavka.SendStavka += new SendStavkaEventHandler(pStavka_SendStavka);
            pStavka.ClosePnlStavka += new ClosePnlEventHandler(pStavka_ClosePnlStavka);
            // Offsets the panel 40 pixels right of and 30 pixels above the footer group's
            // position. PointToScreen converts that point from this control's client coordinates
            // to screen coordinates, so the position depends on where this control sits on screen
            // at the time of the call.
            Point p = new Point(m_grpFooterFaktura.Location.X + 40, m_grpFooterFaktura.Location.Y - 30);
            pStavka.Location = this.PointToScreen(p);
            pStavka.Size = new Size(800, 208);
        }
        #endregion Inicijalizacija

        #region Brise Controls
        /// <summary>
        /// Standard disposal: the designer components container is released only when disposing is
        /// true, and the base class always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Brise Controls

        #region Decimalni Mesta
        /// <summary>
        /// Sets both the focused and unfocused scale of the transport and handling-cost boxes to
        /// m_cenaDecMesta. With the default of 2, both boxes show two decimals. A later change to
        /// the field only takes effect if this method is called again.
        /// </summary>
        private void LoadirajDecimalniMesta()
        {
            
            txtTransport.NumericScaleOnFocus = m_cenaDecMesta;
            txtTransport.NumericScaleOnLostFocus = m_cenaDecMesta;
            txtManipulativniTrosoci.NumericScaleOnFocus = m_cenaDecMesta;
            txtManipulativniTrosoci.NumericScaleOnLostFocus = m_cenaDecMesta;
        }
        #endregion
        #region Localization
        /// <summary>
        /// Assigns every caption from MultiLang.Lang.GetString using fixed keys, so the displayed
        /// language follows whatever language that service has loaded when the constructor runs.
        /// </summary>
        private void LoadControlLanguage()
        {
            lblPressInsert.Text = MultiLang.Lang.GetString("pressInsert");

            // Column headers of the item list. colRabat and lblRabat share the "rabat" key, so
            // they always show the same text.
            colRedenBroj.Text = MultiLang.Lang.GetString("RB");
            colSifra.Text = MultiLang.Lang.GetString("Code");
            colProizvodIme.Text = MultiLang.Lang.GetString("PrIme");
            colEdmerka.Text = MultiLang.Lang.GetString("EM");
            colTarifa.Text = MultiLang.Lang.GetString("Tarifa");
            colRabat.Text = MultiLang.Lang.GetString("rabat");
            colKolicina.Text = MultiLang.Lang.GetString("Kolicina");
            colCena.Text = MultiLang.Lang.GetString("Cena");
      
            

            
            // Only the outer group gets a caption here. The header and footer groups keep their
            // designer text.
            m_grpFaktura.Text = MultiLang.Lang.GetString("IzleznaFaktura");
           
            btnIzlez.Text = MultiLang.Lang.GetString("btnIzlez");
            btnNovaStavka.Text = MultiLang.Lang.GetString("nova");
            btnIzbrisiStavka.Text = MultiLang.Lang.GetString("btnIzbrisiStavka");
            btnPromeniStavka.Text = MultiLang.Lang.GetString("Promeni");

            
            // Captions for the header and footer fields. Labels that hold values, such as lblDDV,
            // lblVkupno and lblZaPlacanje, are not assigned here and keep their current text.
            lblBrojNaFaktura.Text = MultiLang.Lang.GetString("brFaktura");
            lblNalogIme.Text = MultiLang.Lang.GetString("Nalog");
            lblKupuvac.Text = MultiLang.Lang.GetString("kupuvac");
            lblPosrednikOpis.Text = MultiLang.Lang.GetString("posrednik");
            lblDatum.Text = MultiLang.Lang.GetString("datum");
            lblDatumNaDDO.Text = MultiLang.Lang.GetString("datumDDO");
            lblIspratnicaBroj.Text = MultiLang.Lang.GetString("Ispratnica");
            lblNacinNaPlacanje.Text = MultiLang.Lang.GetString("NPlacanje");
            lblValuta.Text = MultiLang.Lang.GetString("Valuta");
            lblKurs.Text = MultiLang.Lang.GetString("Kurs");
            lblRabat.Text = MultiLang.Lang.GetString("rabat");
            lblBezkamatenRok.Text = MultiLang.Lang.GetString("bezkamatenRok");
            lblTransport.Text = MultiLang.Lang.GetString("transport");
            lblManipulativniTrosoci.Text = MultiLang.Lang.GetString("manTrosoci");
            lblKomentar.Text = MultiLang.Lang.GetString("komentar");
            // The labels ending in Fix get translated captions, while their counterparts without
            // the suffix are left unchanged.
            lblDDVFix.Text = MultiLang.Lang.GetString("ddv");
            lblVkupnoKomentar.Text = MultiLang.Lang.GetString("vkupno");
            lblZaPlacanjeFix.Text = MultiLang.Lang.GetString("zaPlacanje");
            lblFakturiralFix.Text = MultiLang.Lang.GetString("fakturiral");
            lblStokataJaPrimilFix.Text = MultiLang.Lang.GetString("stokaPrimil");
            lblDirektor.Text = MultiLang.Lang.GetString("direktor");
        }
        #endregion
    }
}
