/*
 * A fixed-size window for entering or correcting one line item (CStavka) of an outgoing invoice,
 * in one of two modes chosen by the constructor. In catalog mode the product is picked by code
 * from CCollProizvod through the ctrlAllProizvodi list overlay, and its name, unit and tariff come
 * from the catalog. In free-entry mode the name, unit, tariff and domestic flag are typed in and
 * checked against the CVratiEdMerka and CVratiTarifa lookups. NewStavka or pnlStavkaKorekcija
 * loads m_Stavka into the controls, and Presmetka previews the net, VAT and gross amounts from a
 * temporary CStavka built from the controls. The Record button copies the controls into m_Stavka
 * and raises SendStavka with indexNaStavka, while Escape or Cancel raise ClosePnlStavka.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObjectX.Services;
using ObjectX.IServices;
using ObjectX.IServices.MultiLang;
using evveVio.Common;
using evveVio.SQLConnection;
using System.Globalization;
using evveVio.Base;
using evveVio.Maloprodazba.Prodazba;

namespace Accounting
{
	/// <summary>
	/// Summary description for pnlStavka.
	/// </summary>
	public class pnlStavka
		: System.Windows.Forms.Form
	{
		#region Controls

		private System.Windows.Forms.GroupBox m_grpStavka;
		private System.Windows.Forms.Label lblProizvodSifra;
		private System.Windows.Forms.Label lblProizvodIme;
		private txtNumericControl txtKolicina;
		private System.Windows.Forms.Label lblKolicina;
		private System.Windows.Forms.Label lblEdmerka;
		private System.Windows.Forms.Label lblRabatPoStavka;
		private txtNumericControl txtRabatPoStavka;
		private System.Windows.Forms.Label lblDDVOpis;
		private System.Windows.Forms.Label lblProcent;
		private System.Windows.Forms.Label lblPordaznaCena;
		private txtNumericControl txtProdaznaCena;
		private System.Windows.Forms.Label lblIznosBezDDVOpis;
		private System.Windows.Forms.Label lblIznosBezDDVDescription;
		/// <summary>
		/// The item being edited. NewStavka replaces it with a fresh CStavka, pnlStavkaKorekcija
		/// replaces it with the item passed in, and only the Record path writes control values into
		/// it.
		/// </summary>
		private CStavka m_Stavka;
		private txtControl txtProizvodSifra;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button btnRecord;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lbltarifaProcent;
		private System.Windows.Forms.Label lblPlatDanOpis;
		private System.Windows.Forms.Label lblTarifaProcentFix;
		private System.Windows.Forms.Panel panelAddCtrl;
		private System.Windows.Forms.Label lblTarifa;
		private System.Windows.Forms.Label lblPlatenDanok;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Product picker overlay hosted in panelAddCtrl. Only the single-argument (catalog)
		/// constructor creates it, so it stays null in free-entry mode.
		/// </summary>
		private ctrlAllProizvodi ctrlAllPro;
		private CCollProizvod collProizvod;
		private CColTarifa m_colTarifa;
		private CTarifa m_TA;
		private ctrlAllTarifi m_ctrlAllTarifi;
		private CColEdmerka m_colEdMerka;
		private ctrlAlledMerki m_ctrlAllEdMerki;
		private System.Windows.Forms.Label lblIznosSoDDV;
		private System.Windows.Forms.Label lblIznosDDV;
		private txtControl txtTarifa;
		private txtControl txtEdMerka;
		private txtControl txtProizvodIme;
		private System.Windows.Forms.Label lblEdMerkaIme;
		private System.Windows.Forms.Label lblTarifaIme;
		private System.Windows.Forms.Label lblTarifaSVFix;
		private System.Windows.Forms.Label lblEdMerkaSVFix;
		private evveVio.Controls.DropDownButton dropBtnProizvod;
		private System.Windows.Forms.ImageList imageListIcons;
		private evveVio.Controls.DropDownButton dropBtnEdMerka;
		private evveVio.Controls.DropDownButton dropBtnTarifa;
		private System.Windows.Forms.Label lblTarImeProcent;
		private System.Windows.Forms.ContextMenu contextMenuProizvod;
		private System.Windows.Forms.ContextMenu contextMenuEdMerka;
		private System.Windows.Forms.ContextMenu contextMenuTarifa;
		private System.Windows.Forms.MenuItem[] menuItemProizvod;
		private System.Windows.Forms.MenuItem[] menuItemEdMerka;
		private System.Windows.Forms.Panel pnlAddAllEdMerki;
		private System.Windows.Forms.Panel pnlAddAllTarifi;
		private System.Windows.Forms.Label lblIznosBezDDV;
		private System.Windows.Forms.MenuItem[] menuItemTarifa;
		/// <summary>
		/// Copied onto every CStavka this form creates, including the temporary ones used for the
		/// amount preview.
		/// </summary>
		private bool m_isDenarska;
		
		private System.Windows.Forms.Label lblDomasenProizvod;
		private txtControl txtDomasenProizvod;
		/// <summary>
		/// An en-US number format whose decimal digits are set from configuration, so the amount
		/// labels always use a comma group separator and a point decimal separator whatever the
		/// machine culture is.
		/// </summary>
		private NumberFormatInfo nfi;
		#endregion

		#region Eventing
		/// <summary>
		/// Raised on Escape from any input and on Cancel. The owner decides what closing means.
		/// </summary>
		public event ClosePnlEventHandler ClosePnlStavka;
		public event SendStavkaEventHandler SendStavka;
		#endregion

		#region Variables

		/// <summary>
		/// Position of the item in the owner's list; -1 marks a new item. It is passed back
		/// unchanged in SendStavkaEventArgs so the owner can tell insert from replace.
		/// </summary>
		int indexNaStavka = -1;
		bool korekcija = false;
		/// <summary>
		/// When true, the price box holds the price with VAT and fills ProdaznaCenaSoDDV; otherwise
		/// it fills ProdaznaCenaBezDDV.
		/// </summary>
		bool m_CeniSoDDV = false;
		/// <summary>
		/// Free-entry mode flag. It selects the control set, the object mapping methods, the Record
		/// validation and the Dispose branch.
		/// </summary>
		bool m_SlobodenVnes = false; 
		/// <summary>
		/// Zero used to reset the quantity and discount boxes and the amount labels.
		/// </summary>
		int nula = 0;
		/// <summary>
		/// Defaults of 2 price decimals and 3 quantity decimals, replaced by ConfigStatus when the
		/// configuration entries exist.
		/// </summary>
		int m_cenaDecMesta = 2;
		int m_kolicinaDecMesta = 3;

		#endregion

		#region Class constructor and system .Net defined
		/// <summary>
		/// Catalog-mode constructor. ConfigStatus must run before LoadirajDecimalniMesta and before
		/// nfi is built, because both read the decimal counts it sets.
		/// </summary>
		public pnlStavka(bool isDenarska)
		{
			InitializeComponent();

			ConfigStatus();
			LoadirajDecimalniMesta();

			nfi = (new CultureInfo("en-US", false)).NumberFormat;
			nfi.NumberDecimalDigits = m_cenaDecMesta;
			
			// load proizvodi
			collProizvod = new CCollProizvod();
			// The catalog is loaded once here, and later searches reinitialize it before
			// filtering.
			collProizvod.Initialize();
			m_Stavka = new CStavka();
			m_isDenarska = isDenarska;
			m_Stavka.IsDenarska = isDenarska;
				
			ctrlAllPro = new ctrlAllProizvodi();
			ctrlAllPro.Initialize(collProizvod);
			ctrlAllPro.EscapeFromProizvodi +=new EscapeFromProizvodiEventHandler(ctrlAllPro_EscapeFromProizvodi);
			ctrlAllPro.SelectOneOffAllProizvodi +=new SelectFromAllProizvodiEventHandler(ctrlAllPro_SelectOneOffAllProizvodi);
			ctrlAllPro.NewProizvod +=new NewProizvodEventHandler(ctrlAllPro_NewProizvod);

			// The picker starts hidden and is sized to fill its 450x165 overlay panel, which sits
			// over the item group box.
			panelAddCtrl.Visible = false;
			ctrlAllPro.lstViewAllProizvodi.Size = new Size(440,159);
			ctrlAllPro.Size = new Size(450,165);
			panelAddCtrl.Controls.Add(ctrlAllPro);
			
			// Shows the catalog control set: code box, read-only name, unit, tax-paid and tariff
			// labels.
			ConfigProveriVnes(false);
			
			LoadControlLanguage();
			// The tariff collection is also needed in catalog mode, because ObjectToControl and
			// ControlToObject look up the product's tariff percent in m_colTarifa.
			AddEdMerkaANDTarifa();

			// Menus are built after LoadControlLanguage so their texts come from the same Lang
			// lookup.
			ButtonSearchPoFilterTarifa();		
			ButtonSearchPoFilterProizvod();		
			ButtonSearchPoFilterEdmerka();		
		}

		/// <summary>
		/// Free-entry constructor. The mode flag is set before anything else. No product collection
		/// or product picker is created here, so the product drop button is kept hidden by
		/// ConfigProveriVnes.
		/// </summary>
		public pnlStavka(bool slobodenVnes, bool isDenarska)
		{
			m_SlobodenVnes = slobodenVnes;
			InitializeComponent();
			ConfigStatus();
			LoadirajDecimalniMesta();

			nfi = (new CultureInfo("en-US", false)).NumberFormat;
			nfi.NumberDecimalDigits = m_cenaDecMesta;
			
			m_Stavka = new CStavka();
			m_isDenarska = isDenarska;
			m_Stavka.IsDenarska = isDenarska;
				
			ConfigProveriVnes(slobodenVnes);
			LoadControlLanguage();
			AddEdMerkaANDTarifa();

			ButtonSearchPoFilterTarifa();		
			ButtonSearchPoFilterProizvod();		
			ButtonSearchPoFilterEdmerka();		
		}

		/// <summary>
		/// Unsubscribes and disposes the picker of the current mode. In free-entry mode ctrlAllPro
		/// was never created, so that branch must not touch it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (m_SlobodenVnes)
			{
				m_ctrlAllTarifi.SelectOneofAllTarifi -=new SelectFromAllTarifiEventHandler(m_ctrlAllTarifi_SelectOneofAllTarifi);
				m_ctrlAllTarifi.EscapeFromTarifi -=new EscapeFromTarifiEventHandler(m_ctrlAllTarifi_EscapeFromTarifi);
				m_ctrlAllTarifi.MoveInAll -=new MoveInAllTarifiEventHandler(m_ctrlAllTarifi_MoveInAll);
				m_ctrlAllTarifi.NewTarifi -=new NewTarifiEventHandler(m_ctrlAllTarifi_NewTarifi);
				m_ctrlAllTarifi.Dispose();

				m_ctrlAllEdMerki.EscapeFromMerki -=new EscapeFromEdMerkiEventHandler(m_ctrlAllEdMerki_EscapeFromMerki);
				m_ctrlAllEdMerki.SelectOneofAllEdMerki -=new SelectFromAllEdMerkiEventHandler(m_ctrlAllEdMerki_SelectOneofAllEdMerki);
				m_ctrlAllEdMerki.MoveInAll -=new MoveInAllEdMerkiEventHandler(m_ctrlAllEdMerki_MoveInAll);
				m_ctrlAllEdMerki.NewEdMerka -=new NewEdMerkaEventHandler(m_ctrlAllEdMerki_NewEdMerka);
				m_ctrlAllEdMerki.Dispose();
			}
			else
			{
				ctrlAllPro.EscapeFromProizvodi -=new EscapeFromProizvodiEventHandler(ctrlAllPro_EscapeFromProizvodi);
				ctrlAllPro.SelectOneOffAllProizvodi -=new SelectFromAllProizvodiEventHandler(ctrlAllPro_SelectOneOffAllProizvodi);
				ctrlAllPro.NewProizvod -=new NewProizvodEventHandler(ctrlAllPro_NewProizvod);
				ctrlAllPro.Dispose();			
			}
			
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlStavka));
			this.m_grpStavka = new System.Windows.Forms.GroupBox();
			this.txtDomasenProizvod = new txtControl();
			this.lblDomasenProizvod = new System.Windows.Forms.Label();
			this.dropBtnTarifa = new evveVio.Controls.DropDownButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.dropBtnEdMerka = new evveVio.Controls.DropDownButton();
			this.dropBtnProizvod = new evveVio.Controls.DropDownButton();
			this.txtTarifa = new txtControl();
			this.txtEdMerka = new txtControl();
			this.lblEdMerkaSVFix = new System.Windows.Forms.Label();
			this.lblTarifaSVFix = new System.Windows.Forms.Label();
			this.lblTarImeProcent = new System.Windows.Forms.Label();
			this.lblTarifaIme = new System.Windows.Forms.Label();
			this.lblEdMerkaIme = new System.Windows.Forms.Label();
			this.lblIznosSoDDV = new System.Windows.Forms.Label();
			this.lblIznosDDV = new System.Windows.Forms.Label();
			this.lblIznosBezDDV = new System.Windows.Forms.Label();
			this.lblTarifa = new System.Windows.Forms.Label();
			this.lblPlatenDanok = new System.Windows.Forms.Label();
			this.lblTarifaProcentFix = new System.Windows.Forms.Label();
			this.lbltarifaProcent = new System.Windows.Forms.Label();
			this.lblPlatDanOpis = new System.Windows.Forms.Label();
			this.lblPordaznaCena = new System.Windows.Forms.Label();
			this.txtProdaznaCena = new txtNumericControl();
			this.txtRabatPoStavka = new txtNumericControl();
			this.lblRabatPoStavka = new System.Windows.Forms.Label();
			this.lblEdmerka = new System.Windows.Forms.Label();
			this.txtKolicina = new txtNumericControl();
			this.lblKolicina = new System.Windows.Forms.Label();
			this.lblProizvodIme = new System.Windows.Forms.Label();
			this.lblProizvodSifra = new System.Windows.Forms.Label();
			this.lblDDVOpis = new System.Windows.Forms.Label();
			this.lblProcent = new System.Windows.Forms.Label();
			this.lblIznosBezDDVDescription = new System.Windows.Forms.Label();
			this.lblIznosBezDDVOpis = new System.Windows.Forms.Label();
			this.txtProizvodSifra = new txtControl();
			this.txtProizvodIme = new txtControl();
			this.panelAddCtrl = new System.Windows.Forms.Panel();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnRecord = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlAddAllEdMerki = new System.Windows.Forms.Panel();
			this.pnlAddAllTarifi = new System.Windows.Forms.Panel();
			this.m_grpStavka.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_grpStavka
			// 
			this.m_grpStavka.Controls.Add(this.txtDomasenProizvod);
			this.m_grpStavka.Controls.Add(this.lblDomasenProizvod);
			this.m_grpStavka.Controls.Add(this.dropBtnTarifa);
			this.m_grpStavka.Controls.Add(this.dropBtnEdMerka);
			this.m_grpStavka.Controls.Add(this.dropBtnProizvod);
			this.m_grpStavka.Controls.Add(this.txtTarifa);
			this.m_grpStavka.Controls.Add(this.txtEdMerka);
			this.m_grpStavka.Controls.Add(this.lblEdMerkaSVFix);
			this.m_grpStavka.Controls.Add(this.lblTarifaSVFix);
			this.m_grpStavka.Controls.Add(this.lblTarImeProcent);
			this.m_grpStavka.Controls.Add(this.lblTarifaIme);
			this.m_grpStavka.Controls.Add(this.lblEdMerkaIme);
			this.m_grpStavka.Controls.Add(this.lblIznosSoDDV);
			this.m_grpStavka.Controls.Add(this.lblIznosDDV);
			this.m_grpStavka.Controls.Add(this.lblIznosBezDDV);
			this.m_grpStavka.Controls.Add(this.lblTarifa);
			this.m_grpStavka.Controls.Add(this.lblPlatenDanok);
			this.m_grpStavka.Controls.Add(this.lblTarifaProcentFix);
			this.m_grpStavka.Controls.Add(this.lbltarifaProcent);
			this.m_grpStavka.Controls.Add(this.lblPlatDanOpis);
			this.m_grpStavka.Controls.Add(this.lblPordaznaCena);
			this.m_grpStavka.Controls.Add(this.txtProdaznaCena);
			this.m_grpStavka.Controls.Add(this.txtRabatPoStavka);
			this.m_grpStavka.Controls.Add(this.lblRabatPoStavka);
			this.m_grpStavka.Controls.Add(this.lblEdmerka);
			this.m_grpStavka.Controls.Add(this.txtKolicina);
			this.m_grpStavka.Controls.Add(this.lblKolicina);
			this.m_grpStavka.Controls.Add(this.lblProizvodIme);
			this.m_grpStavka.Controls.Add(this.lblProizvodSifra);
			this.m_grpStavka.Controls.Add(this.lblDDVOpis);
			this.m_grpStavka.Controls.Add(this.lblProcent);
			this.m_grpStavka.Controls.Add(this.lblIznosBezDDVDescription);
			this.m_grpStavka.Controls.Add(this.lblIznosBezDDVOpis);
			this.m_grpStavka.Controls.Add(this.txtProizvodSifra);
			this.m_grpStavka.Controls.Add(this.txtProizvodIme);
			this.m_grpStavka.Location = new System.Drawing.Point(8, 0);
			this.m_grpStavka.Name = "m_grpStavka";
			this.m_grpStavka.Size = new System.Drawing.Size(784, 144);
			this.m_grpStavka.TabIndex = 0;
			this.m_grpStavka.TabStop = false;
			// 
			// txtDomasenProizvod
			// 
			this.txtDomasenProizvod.BackColor = System.Drawing.Color.White;
			this.txtDomasenProizvod.CharacterCasing = CharacterCasing.Upper;
			this.txtDomasenProizvod.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtDomasenProizvod.Location = new System.Drawing.Point(168, 112);
			this.txtDomasenProizvod.MaxLength = 1;
			this.txtDomasenProizvod.Name = "txtDomasenProizvod";
			this.txtDomasenProizvod.Size = new System.Drawing.Size(40, 23);
			this.txtDomasenProizvod.TabIndex = 7;
			this.txtDomasenProizvod.Leave += new System.EventHandler(this.txtDomasenProizvod_Leave);
			this.txtDomasenProizvod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDomasenProizvod_KeyPress);
			// 
			// lblDomasenProizvod
			// 
			this.lblDomasenProizvod.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblDomasenProizvod.Location = new System.Drawing.Point(6, 112);
			this.lblDomasenProizvod.Name = "lblDomasenProizvod";
			this.lblDomasenProizvod.Size = new System.Drawing.Size(160, 23);
			this.lblDomasenProizvod.TabIndex = 43;
			this.lblDomasenProizvod.Text = "Домашен производ:";
			this.lblDomasenProizvod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dropBtnTarifa
			// 
			this.dropBtnTarifa.Image = ((System.Drawing.Image)(resources.GetObject("dropBtnTarifa.Image")));
			this.dropBtnTarifa.ImageIndex = 0;
			this.dropBtnTarifa.ImageList = this.imageListIcons;
			this.dropBtnTarifa.ImageSize = new System.Drawing.Size(16, 16);
			this.dropBtnTarifa.Location = new System.Drawing.Point(616, 39);
			this.dropBtnTarifa.Name = "dropBtnTarifa";
			this.dropBtnTarifa.Size = new System.Drawing.Size(36, 23);
			this.dropBtnTarifa.TabIndex = 24;
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListIcons.Images.SetKeyName(0, "Search 16x16x256.ico");
			this.imageListIcons.Images.SetKeyName(1, "Search 16x16x256.ico");
			// 
			// dropBtnEdMerka
			// 
			this.dropBtnEdMerka.Image = ((System.Drawing.Image)(resources.GetObject("dropBtnEdMerka.Image")));
			this.dropBtnEdMerka.ImageIndex = 0;
			this.dropBtnEdMerka.ImageList = this.imageListIcons;
			this.dropBtnEdMerka.ImageSize = new System.Drawing.Size(16, 16);
			this.dropBtnEdMerka.Location = new System.Drawing.Point(616, 16);
			this.dropBtnEdMerka.Name = "dropBtnEdMerka";
			this.dropBtnEdMerka.Size = new System.Drawing.Size(36, 23);
			this.dropBtnEdMerka.TabIndex = 24;
			// 
			// dropBtnProizvod
			// 
			this.dropBtnProizvod.Image = ((System.Drawing.Image)(resources.GetObject("dropBtnProizvod.Image")));
			this.dropBtnProizvod.ImageIndex = 0;
			this.dropBtnProizvod.ImageList = this.imageListIcons;
			this.dropBtnProizvod.ImageSize = new System.Drawing.Size(16, 16);
			this.dropBtnProizvod.Location = new System.Drawing.Point(337, 16);
			this.dropBtnProizvod.Name = "dropBtnProizvod";
			this.dropBtnProizvod.Size = new System.Drawing.Size(36, 23);
			this.dropBtnProizvod.TabIndex = 23;
			// 
			// txtTarifa
			// 
			this.txtTarifa.CharacterCasing = CharacterCasing.Upper;
			this.txtTarifa.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtTarifa.Location = new System.Drawing.Point(570, 40);
			this.txtTarifa.MaxLength = 2;
			this.txtTarifa.Name = "txtTarifa";
			this.txtTarifa.Size = new System.Drawing.Size(40, 23);
			this.txtTarifa.TabIndex = 9;
			this.txtTarifa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTarifa_KeyPress);
			// 
			// txtEdMerka
			// 
			this.txtEdMerka.CharacterCasing = CharacterCasing.Upper;
			this.txtEdMerka.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtEdMerka.Location = new System.Drawing.Point(570, 16);
			this.txtEdMerka.MaxLength = 2;
			this.txtEdMerka.Name = "txtEdMerka";
			this.txtEdMerka.Size = new System.Drawing.Size(40, 23);
			this.txtEdMerka.TabIndex = 8;
			this.txtEdMerka.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEdMerka_KeyPress);
			// 
			// lblEdMerkaSVFix
			// 
			this.lblEdMerkaSVFix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblEdMerkaSVFix.Location = new System.Drawing.Point(528, 17);
			this.lblEdMerkaSVFix.Name = "lblEdMerkaSVFix";
			this.lblEdMerkaSVFix.Size = new System.Drawing.Size(39, 23);
			this.lblEdMerkaSVFix.TabIndex = 32;
			this.lblEdMerkaSVFix.Text = "EM:";
			this.lblEdMerkaSVFix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTarifaSVFix
			// 
			this.lblTarifaSVFix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTarifaSVFix.Location = new System.Drawing.Point(494, 40);
			this.lblTarifaSVFix.Name = "lblTarifaSVFix";
			this.lblTarifaSVFix.Size = new System.Drawing.Size(73, 23);
			this.lblTarifaSVFix.TabIndex = 31;
			this.lblTarifaSVFix.Text = "Тарифа:";
			this.lblTarifaSVFix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTarImeProcent
			// 
			this.lblTarImeProcent.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTarImeProcent.Location = new System.Drawing.Point(715, 39);
			this.lblTarImeProcent.Name = "lblTarImeProcent";
			this.lblTarImeProcent.Size = new System.Drawing.Size(24, 23);
			this.lblTarImeProcent.TabIndex = 30;
			this.lblTarImeProcent.Text = "%";
			this.lblTarImeProcent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTarifaIme
			// 
			this.lblTarifaIme.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTarifaIme.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTarifaIme.Location = new System.Drawing.Point(658, 40);
			this.lblTarifaIme.Name = "lblTarifaIme";
			this.lblTarifaIme.Size = new System.Drawing.Size(55, 23);
			this.lblTarifaIme.TabIndex = 29;
			this.lblTarifaIme.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblEdMerkaIme
			// 
			this.lblEdMerkaIme.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEdMerkaIme.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblEdMerkaIme.Location = new System.Drawing.Point(658, 16);
			this.lblEdMerkaIme.Name = "lblEdMerkaIme";
			this.lblEdMerkaIme.Size = new System.Drawing.Size(87, 23);
			this.lblEdMerkaIme.TabIndex = 28;
			this.lblEdMerkaIme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIznosSoDDV
			// 
			this.lblIznosSoDDV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblIznosSoDDV.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIznosSoDDV.Location = new System.Drawing.Point(616, 112);
			this.lblIznosSoDDV.Name = "lblIznosSoDDV";
			this.lblIznosSoDDV.Size = new System.Drawing.Size(160, 23);
			this.lblIznosSoDDV.TabIndex = 19;
			this.lblIznosSoDDV.Text = "0.00";
			this.lblIznosSoDDV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIznosDDV
			// 
			this.lblIznosDDV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblIznosDDV.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIznosDDV.Location = new System.Drawing.Point(616, 88);
			this.lblIznosDDV.Name = "lblIznosDDV";
			this.lblIznosDDV.Size = new System.Drawing.Size(160, 23);
			this.lblIznosDDV.TabIndex = 19;
			this.lblIznosDDV.Text = "0.00";
			this.lblIznosDDV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIznosBezDDV
			// 
			this.lblIznosBezDDV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblIznosBezDDV.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIznosBezDDV.Location = new System.Drawing.Point(616, 64);
			this.lblIznosBezDDV.Name = "lblIznosBezDDV";
			this.lblIznosBezDDV.Size = new System.Drawing.Size(160, 23);
			this.lblIznosBezDDV.TabIndex = 18;
			this.lblIznosBezDDV.Text = "0.00";
			this.lblIznosBezDDV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTarifa
			// 
			this.lblTarifa.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTarifa.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTarifa.Location = new System.Drawing.Point(656, 40);
			this.lblTarifa.Name = "lblTarifa";
			this.lblTarifa.Size = new System.Drawing.Size(39, 23);
			this.lblTarifa.TabIndex = 24;
			this.lblTarifa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPlatenDanok
			// 
			this.lblPlatenDanok.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPlatenDanok.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPlatenDanok.Location = new System.Drawing.Point(616, 40);
			this.lblPlatenDanok.Name = "lblPlatenDanok";
			this.lblPlatenDanok.Size = new System.Drawing.Size(39, 23);
			this.lblPlatenDanok.TabIndex = 23;
			this.lblPlatenDanok.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTarifaProcentFix
			// 
			this.lblTarifaProcentFix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTarifaProcentFix.Location = new System.Drawing.Point(752, 39);
			this.lblTarifaProcentFix.Name = "lblTarifaProcentFix";
			this.lblTarifaProcentFix.Size = new System.Drawing.Size(24, 23);
			this.lblTarifaProcentFix.TabIndex = 21;
			this.lblTarifaProcentFix.Text = "%";
			this.lblTarifaProcentFix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbltarifaProcent
			// 
			this.lbltarifaProcent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbltarifaProcent.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lbltarifaProcent.Location = new System.Drawing.Point(696, 40);
			this.lbltarifaProcent.Name = "lbltarifaProcent";
			this.lbltarifaProcent.Size = new System.Drawing.Size(55, 23);
			this.lbltarifaProcent.TabIndex = 20;
			this.lbltarifaProcent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPlatDanOpis
			// 
			this.lblPlatDanOpis.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPlatDanOpis.Location = new System.Drawing.Point(479, 40);
			this.lblPlatDanOpis.Name = "lblPlatDanOpis";
			this.lblPlatDanOpis.Size = new System.Drawing.Size(129, 23);
			this.lblPlatDanOpis.TabIndex = 19;
			this.lblPlatDanOpis.Text = "Платен данок:";
			this.lblPlatDanOpis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPordaznaCena
			// 
			this.lblPordaznaCena.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPordaznaCena.Location = new System.Drawing.Point(6, 64);
			this.lblPordaznaCena.Name = "lblPordaznaCena";
			this.lblPordaznaCena.Size = new System.Drawing.Size(160, 23);
			this.lblPordaznaCena.TabIndex = 17;
			this.lblPordaznaCena.Text = "Продажна цена:";
			this.lblPordaznaCena.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtProdaznaCena
			// 
			this.txtProdaznaCena.AllowNegative = false;
			this.txtProdaznaCena.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtProdaznaCena.Location = new System.Drawing.Point(168, 64);
			this.txtProdaznaCena.MaxLength = 12;
			this.txtProdaznaCena.Name = "txtProdaznaCena";
			this.txtProdaznaCena.NumericPrecision = 12;
			this.txtProdaznaCena.NumericScaleOnFocus = 2;
			this.txtProdaznaCena.NumericScaleOnLostFocus = 2;
			this.txtProdaznaCena.NumericValue = new System.Decimal(new int[] {
																				0,
																				0,
																				0,
																				0});
			this.txtProdaznaCena.Size = new System.Drawing.Size(167, 23);
			this.txtProdaznaCena.TabIndex = 5;
			this.txtProdaznaCena.Text = "0.00";
			this.txtProdaznaCena.TextAlign = HorizontalAlignment.Right;
			this.txtProdaznaCena.ZeroIsValid = true;
			this.txtProdaznaCena.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProdaznaCena_KeyPress);
			// 
			// txtRabatPoStavka
			// 
			this.txtRabatPoStavka.AllowNegative = false;
			this.txtRabatPoStavka.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtRabatPoStavka.Location = new System.Drawing.Point(168, 88);
			this.txtRabatPoStavka.MaxLength = 6;
			this.txtRabatPoStavka.Name = "txtRabatPoStavka";
			this.txtRabatPoStavka.NumericPrecision = 4;
			this.txtRabatPoStavka.NumericScaleOnFocus = 2;
			this.txtRabatPoStavka.NumericScaleOnLostFocus = 2;
			this.txtRabatPoStavka.NumericValue = new System.Decimal(new int[] {
																				 0,
																				 0,
																				 0,
																				 0});
			this.txtRabatPoStavka.Size = new System.Drawing.Size(96, 23);
			this.txtRabatPoStavka.TabIndex = 6;
			this.txtRabatPoStavka.Text = "0.00";
			this.txtRabatPoStavka.TextAlign = HorizontalAlignment.Right;
			this.txtRabatPoStavka.ZeroIsValid = true;
			this.txtRabatPoStavka.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRabatPoStavka_KeyPress);
			// 
			// lblRabatPoStavka
			// 
			this.lblRabatPoStavka.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblRabatPoStavka.Location = new System.Drawing.Point(6, 88);
			this.lblRabatPoStavka.Name = "lblRabatPoStavka";
			this.lblRabatPoStavka.Size = new System.Drawing.Size(160, 23);
			this.lblRabatPoStavka.TabIndex = 11;
			this.lblRabatPoStavka.Text = "Рабат по ставка:";
			this.lblRabatPoStavka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblEdmerka
			// 
			this.lblEdmerka.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEdmerka.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblEdmerka.Location = new System.Drawing.Point(337, 40);
			this.lblEdmerka.Name = "lblEdmerka";
			this.lblEdmerka.Size = new System.Drawing.Size(36, 23);
			this.lblEdmerka.TabIndex = 5;
			this.lblEdmerka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtKolicina
			// 
			this.txtKolicina.AllowNegative = true;
			this.txtKolicina.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtKolicina.Location = new System.Drawing.Point(168, 40);
			this.txtKolicina.MaxLength = 13;
			this.txtKolicina.Name = "txtKolicina";
			this.txtKolicina.NumericPrecision = 13;
			this.txtKolicina.NumericScaleOnFocus = 3;
			this.txtKolicina.NumericScaleOnLostFocus = 3;
			this.txtKolicina.NumericValue = new System.Decimal(new int[] {
																			0,
																			0,
																			0,
																			0});
			this.txtKolicina.Size = new System.Drawing.Size(167, 23);
			this.txtKolicina.TabIndex = 4;
			this.txtKolicina.Text = "0.000";
			this.txtKolicina.TextAlign = HorizontalAlignment.Right;
			this.txtKolicina.ZeroIsValid = true;
			this.txtKolicina.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKolicina_KeyPress);
			// 
			// lblKolicina
			// 
			this.lblKolicina.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblKolicina.Location = new System.Drawing.Point(6, 40);
			this.lblKolicina.Name = "lblKolicina";
			this.lblKolicina.Size = new System.Drawing.Size(160, 23);
			this.lblKolicina.TabIndex = 6;
			this.lblKolicina.Text = "Количина:";
			this.lblKolicina.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProizvodIme
			// 
			this.lblProizvodIme.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblProizvodIme.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblProizvodIme.Location = new System.Drawing.Point(375, 16);
			this.lblProizvodIme.Name = "lblProizvodIme";
			this.lblProizvodIme.Size = new System.Drawing.Size(401, 23);
			this.lblProizvodIme.TabIndex = 3;
			this.lblProizvodIme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblProizvodSifra
			// 
			this.lblProizvodSifra.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblProizvodSifra.Location = new System.Drawing.Point(6, 16);
			this.lblProizvodSifra.Name = "lblProizvodSifra";
			this.lblProizvodSifra.Size = new System.Drawing.Size(160, 23);
			this.lblProizvodSifra.TabIndex = 1;
			this.lblProizvodSifra.Text = "Производ:";
			this.lblProizvodSifra.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDDVOpis
			// 
			this.lblDDVOpis.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblDDVOpis.Location = new System.Drawing.Point(375, 88);
			this.lblDDVOpis.Name = "lblDDVOpis";
			this.lblDDVOpis.Size = new System.Drawing.Size(233, 23);
			this.lblDDVOpis.TabIndex = 11;
			this.lblDDVOpis.Text = "Износ на ДДВ:";
			this.lblDDVOpis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProcent
			// 
			this.lblProcent.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblProcent.Location = new System.Drawing.Point(264, 88);
			this.lblProcent.Name = "lblProcent";
			this.lblProcent.Size = new System.Drawing.Size(24, 23);
			this.lblProcent.TabIndex = 8;
			this.lblProcent.Text = "%";
			this.lblProcent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIznosBezDDVDescription
			// 
			this.lblIznosBezDDVDescription.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIznosBezDDVDescription.Location = new System.Drawing.Point(375, 112);
			this.lblIznosBezDDVDescription.Name = "lblIznosBezDDVDescription";
			this.lblIznosBezDDVDescription.Size = new System.Drawing.Size(233, 23);
			this.lblIznosBezDDVDescription.TabIndex = 17;
			this.lblIznosBezDDVDescription.Text = "Износ со ДДВ:";
			this.lblIznosBezDDVDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIznosBezDDVOpis
			// 
			this.lblIznosBezDDVOpis.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIznosBezDDVOpis.Location = new System.Drawing.Point(375, 64);
			this.lblIznosBezDDVOpis.Name = "lblIznosBezDDVOpis";
			this.lblIznosBezDDVOpis.Size = new System.Drawing.Size(233, 23);
			this.lblIznosBezDDVOpis.TabIndex = 17;
			this.lblIznosBezDDVOpis.Text = "Износ без ДДВ:";
			this.lblIznosBezDDVOpis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtProizvodSifra
			// 
			this.txtProizvodSifra.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtProizvodSifra.Location = new System.Drawing.Point(168, 16);
			this.txtProizvodSifra.MaxLength = 13;
			this.txtProizvodSifra.Name = "txtProizvodSifra";
			this.txtProizvodSifra.Size = new System.Drawing.Size(167, 23);
			this.txtProizvodSifra.TabIndex = 1;
			this.txtProizvodSifra.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProizvodSifra_KeyDown);
			this.txtProizvodSifra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProizvodSifra_KeyPress);
			// 
			// txtProizvodIme
			// 
			this.txtProizvodIme.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtProizvodIme.Location = new System.Drawing.Point(168, 16);
			this.txtProizvodIme.MaxLength = 256;
			this.txtProizvodIme.Name = "txtProizvodIme";
			this.txtProizvodIme.Size = new System.Drawing.Size(305, 23);
			this.txtProizvodIme.TabIndex = 3;
			this.txtProizvodIme.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProizvodIme_KeyPress);
			// 
			// panelAddCtrl
			// 
			this.panelAddCtrl.Location = new System.Drawing.Point(160, 0);
			this.panelAddCtrl.Name = "panelAddCtrl";
			this.panelAddCtrl.Size = new System.Drawing.Size(450, 165);
			this.panelAddCtrl.TabIndex = 22;
			this.panelAddCtrl.Visible = false;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnRecord);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.panelButtons.Location = new System.Drawing.Point(632, 146);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(162, 28);
			this.panelButtons.TabIndex = 7;
			// 
			// btnRecord
			// 
			this.btnRecord.Location = new System.Drawing.Point(3, 2);
			this.btnRecord.Name = "btnRecord";
			this.btnRecord.Size = new System.Drawing.Size(75, 23);
			this.btnRecord.TabIndex = 2;
			this.btnRecord.Text = "Сними";
			this.btnRecord.UseVisualStyleBackColor = true;
			this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
			this.btnRecord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btnRecord_KeyPress);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(84, 2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Откажи";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pnlAddAllEdMerki
			// 
			this.pnlAddAllEdMerki.Location = new System.Drawing.Point(22, 0);
			this.pnlAddAllEdMerki.Name = "pnlAddAllEdMerki";
			this.pnlAddAllEdMerki.Size = new System.Drawing.Size(640, 170);
			this.pnlAddAllEdMerki.TabIndex = 8;
			// 
			// pnlAddAllTarifi
			// 
			this.pnlAddAllTarifi.Location = new System.Drawing.Point(22, 0);
			this.pnlAddAllTarifi.Name = "pnlAddAllTarifi";
			this.pnlAddAllTarifi.Size = new System.Drawing.Size(640, 170);
			this.pnlAddAllTarifi.TabIndex = 9;
			// 
			// pnlStavka
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(199)), ((System.Byte)(202)), ((System.Byte)(181)));
			this.ClientSize = new System.Drawing.Size(792, 174);
			this.ControlBox = false;
			this.Controls.Add(this.pnlAddAllTarifi);
			this.Controls.Add(this.panelAddCtrl);
			this.Controls.Add(this.pnlAddAllEdMerki);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.m_grpStavka);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(800, 208);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(800, 208);
			this.Name = "pnlStavka";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Излезна фактура - ставки";
			this.m_grpStavka.ResumeLayout(false);
			this.m_grpStavka.PerformLayout();
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods
		/// <summary>
		/// Builds the product drop-down menu with three choices: the whole list, a filter on the
		/// code box text used as a code, and the same text used as a name. Errors are shown in a
		/// message box instead of propagating, so the constructor still finishes.
		/// </summary>
		private void ButtonSearchPoFilterProizvod()
		{
			try
			{
				menuItemProizvod = new MenuItem[3];
				menuItemProizvod[0] = new System.Windows.Forms.MenuItem();
				menuItemProizvod[0].Click += new System.EventHandler(this.menuProizvod0_Click);
				menuItemProizvod[1] = new System.Windows.Forms.MenuItem();
				menuItemProizvod[1].Click += new System.EventHandler(this.menuProizvod1_Click);
				menuItemProizvod[2] = new System.Windows.Forms.MenuItem();
				menuItemProizvod[2].Click += new System.EventHandler(this.menuProizvod2_Click);
				
				menuItemProizvod[0].Text = Lang.GetString("dropSite");
				menuItemProizvod[1].Text = Lang.GetString("dropPoSifr");
				menuItemProizvod[2].Text = Lang.GetString("dropPoIme");

				this.contextMenuProizvod = new ContextMenu(menuItemProizvod);
				this.dropBtnProizvod.ContextMenu = contextMenuProizvod;
				dropBtnProizvod.ImageIndex = 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void menuProizvod0_Click(object sender, EventArgs e)
		{
			PregledAllProizvodi();
		}

		/// <summary>
		/// Filters the catalog by the code box text and opens the list overlay with the result. If
		/// the box is empty, focus simply returns to it.
		/// </summary>
		private void menuProizvod1_Click(object sender, EventArgs e)
		{
			if (this.txtProizvodSifra.Text != "" )
			{
				string znaci = this.txtProizvodSifra.Text.Trim();

				// Reloads the collection before filtering so an earlier filter does not narrow
				// this search.
				collProizvod.Initialize();
				bool ok = collProizvod.FindProizvodPoSifra(znaci);
				ctrlAllPro.Initialize(collProizvod);
				panelAddCtrl.Visible = true;
				ctrlAllPro.lstViewAllProizvodi.Focus ();
			}
			else
				this.txtProizvodSifra.Focus();
		}

		/// <summary>
		/// Name search on the trimmed code box text. Whitespace-only input counts as empty here.
		/// </summary>
		private void menuProizvod2_Click(object sender, EventArgs e)
		{
			if (this.txtProizvodSifra.Text.Trim() != "" )
			{
				string znaci = this.txtProizvodSifra.Text.Trim();
				FindProizvodPoZnaciIme(znaci);
			}
			else
				this.txtProizvodSifra.Focus();
		}

		/// <summary>
		/// Unit menu with a single "show all" entry, which opens PregledAllEdMerki.
		/// </summary>
		private void ButtonSearchPoFilterEdmerka()
		{
			try
			{
				menuItemEdMerka = new MenuItem[1];
				menuItemEdMerka[0] = new System.Windows.Forms.MenuItem();
				menuItemEdMerka[0].Click+=new EventHandler(this.menuEdMerka0_Click);
				menuItemEdMerka[0].Text=Lang.GetString ("dropSite");
				this.contextMenuEdMerka = new ContextMenu(menuItemEdMerka);
				this.dropBtnEdMerka.ContextMenu = contextMenuEdMerka;
				dropBtnEdMerka.ImageIndex = 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void menuEdMerka0_Click(object sender, EventArgs e)
		{
			PregledAllEdMerki();
		}

		/// <summary>
		/// Reloads the units, binds them to the picker, shows its overlay panel and focuses the
		/// list so arrow keys and Enter work right away.
		/// </summary>
		private void PregledAllEdMerki()
		{
			m_colEdMerka.Initialize();
			m_ctrlAllEdMerki.Initialize(m_colEdMerka);	
			pnlAddAllEdMerki.Visible = true;				
			m_ctrlAllEdMerki.Enabled = true;
			m_ctrlAllEdMerki.lstViewAllMerki.Focus();
		}

		private void ButtonSearchPoFilterTarifa()
		{
			try
			{
				menuItemTarifa = new MenuItem[1];
				
				menuItemTarifa[0] = new System.Windows.Forms.MenuItem();
				menuItemTarifa[0].Click+=new EventHandler(this.menuTarifa0_Click);
			
				menuItemTarifa[0].Text = Lang.GetString("dropSite");
				
				this.contextMenuTarifa = new ContextMenu(menuItemTarifa);
				this.dropBtnTarifa.ContextMenu = contextMenuTarifa;
				dropBtnTarifa.ImageIndex = 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void menuTarifa0_Click(object sender, EventArgs e)
		{
			PregledAlltarifi();       
		}

		/// <summary>
		/// Same sequence as PregledAllEdMerki, applied to the tariff picker and its overlay panel.
		/// </summary>
		private void PregledAlltarifi()
		{
			m_colTarifa.Initialize();
			m_ctrlAllTarifi.Initialize(m_colTarifa);	
			pnlAddAllTarifi.Visible = true;				
			m_ctrlAllTarifi.Enabled = true;
			m_ctrlAllTarifi.lstViewAllTarifi.Focus();
		}

		/// <summary>
		/// Creates the tariff and unit collections and pickers, wires their events, sizes each
		/// picker to its 640x170 overlay panel and hides both panels until a search opens them.
		/// </summary>
		private void AddEdMerkaANDTarifa()
		{
			m_colTarifa = new CColTarifa();
			m_ctrlAllTarifi = new ctrlAllTarifi();
			
			m_ctrlAllTarifi.SelectOneofAllTarifi +=new SelectFromAllTarifiEventHandler(m_ctrlAllTarifi_SelectOneofAllTarifi);
			m_ctrlAllTarifi.EscapeFromTarifi +=new EscapeFromTarifiEventHandler(m_ctrlAllTarifi_EscapeFromTarifi);
			m_ctrlAllTarifi.MoveInAll +=new MoveInAllTarifiEventHandler(m_ctrlAllTarifi_MoveInAll);
			m_ctrlAllTarifi.NewTarifi +=new NewTarifiEventHandler(m_ctrlAllTarifi_NewTarifi);

			m_ctrlAllTarifi.Size = new Size(640,170);
			m_ctrlAllTarifi.lstViewAllTarifi.Size = new Size(630,160);
			pnlAddAllTarifi.Controls.Add(m_ctrlAllTarifi);
			pnlAddAllTarifi.Visible = false;

			m_colEdMerka  = new CColEdmerka();
			m_ctrlAllEdMerki = new ctrlAlledMerki();
			
			m_ctrlAllEdMerki.EscapeFromMerki +=new EscapeFromEdMerkiEventHandler(m_ctrlAllEdMerki_EscapeFromMerki);
			m_ctrlAllEdMerki.SelectOneofAllEdMerki +=new SelectFromAllEdMerkiEventHandler(m_ctrlAllEdMerki_SelectOneofAllEdMerki);
			m_ctrlAllEdMerki.MoveInAll +=new MoveInAllEdMerkiEventHandler(m_ctrlAllEdMerki_MoveInAll);
			m_ctrlAllEdMerki.NewEdMerka +=new NewEdMerkaEventHandler(m_ctrlAllEdMerki_NewEdMerka);

			m_ctrlAllEdMerki.Size = new Size(640,170);
			m_ctrlAllEdMerki.lstViewAllMerki.Size = new Size(630,160);
			pnlAddAllEdMerki.Controls.Add(m_ctrlAllEdMerki);
			pnlAddAllEdMerki.Visible = false;
        }

		/// <summary>
		/// Returns the code of the active tariff, or an empty string when none is found or its code
		/// is empty. NewStavka uses it to prefill free-entry items.
		/// </summary>
		private string FindDefaultTarifa()
		{
			string tarifa = string.Empty;

			evveVio.Common.CVratiTarifa vratiTarifa = new evveVio.Common.CVratiTarifa();
			CTarifa ta =  vratiTarifa.FindAktivnaTarifa();

			if (ta != null)
				if(ta.Tarifa != "")
					tarifa = ta.Tarifa;
			return tarifa;
		}
        
		/// <summary>
		/// Returns the code of the active unit, or an empty string when the lookup returns null or
		/// an empty code.
		/// </summary>
		private string FindDefaultEdMerka()
		{
			string edmerka = string.Empty;

			evveVio.Common.CVratiEdMerka vratiEdMerka = new evveVio.Common.CVratiEdMerka();
			CEdmerka e =  vratiEdMerka.FindAktivnaEdMerka();

			if (e != null)
				if(e.Edmerka != "")
					edmerka = e.Edmerka;
			return edmerka;
		}

		/// <summary>
		/// Replaces the designer's fixed label texts with the Lang strings for the current
		/// language.
		/// </summary>
		private void LoadControlLanguage()
		{
			this.Text = Lang.GetString("IzleznaFaktura") + " - " +  Lang.GetString("Stavki");
			btnCancel.Text = Lang.GetString("btnOtkazi");
			btnRecord.Text = Lang.GetString("btnSnimi");
			lblProizvodSifra.Text = Lang.GetString("Proizvod");
			lblKolicina.Text = Lang.GetString("Kolicina");
			lblPordaznaCena.Text = Lang.GetString("PrCena");
			lblRabatPoStavka.Text = Lang.GetString("rabatPoStavka");
			lblEdMerkaSVFix.Text = Lang.GetString("EM");
			lblTarifaSVFix.Text = Lang.GetString("Tarifa");
			lblPlatDanOpis.Text = Lang.GetString("platenDanok");
			lblIznosBezDDVOpis.Text = Lang.GetString("iznosBezDDV");
			lblDDVOpis.Text = Lang.GetString("iznosNaDDV");
			lblIznosBezDDVDescription.Text = Lang.GetString("iznosSoDDV");
			lblDomasenProizvod.Text = Lang.GetString("STR_DomasenProizvod");
		}
		
		#region loadirajDecimalniMesta
		//Load decimalni mesta za CenaBezDDV
		private void LoadirajDecimalniMesta()
		{
			// Applies the configured decimal counts to the price and quantity boxes. With
			// CENA_DECIMALNI_MESTA set to 4, for example, the price box shows four decimals on
			// focus and after leaving it.
			txtProdaznaCena.NumericScaleOnFocus = m_cenaDecMesta;
			txtProdaznaCena.NumericScaleOnLostFocus = m_cenaDecMesta;

			//Load decimalni mesta za Kolicina
			txtKolicina.NumericScaleOnFocus = m_kolicinaDecMesta;
			txtKolicina.NumericScaleOnLostFocus = m_kolicinaDecMesta;
		}
		#endregion

		/// <summary>
		/// Picker events that need no action here are subscribed to empty handlers.
		/// </summary>
		private void m_ctrlAllEdMerki_NewEdMerka(object sender, NewEdMerkaEventArgs arg)
		{
		}

		private void m_ctrlAllEdMerki_MoveInAll(object sender, MoveInAllEdMerkiEventArgs arg)
		{
		}

		/// <summary>
		/// Hides the unit overlay and looks up the chosen code. When found, the code and name are
		/// shown and a Tab is sent from the unit box to move to the next field. When the lookup
		/// returns null, focus returns to the unit box.
		/// </summary>
		private void m_ctrlAllEdMerki_SelectOneofAllEdMerki(object sender, SelectFromAllEdMerkiEventArgs arg)
		{
			pnlAddAllEdMerki.Visible = false;
			evveVio.Common.CVratiEdMerka vratiEdMerka = new evveVio.Common.CVratiEdMerka();
			CEdmerka e = vratiEdMerka.FindEdMerka (arg.Merka);

			if (e != null)
			{
				if(e.Edmerka != "")
				{
					this.txtEdMerka.Text = e.Edmerka.Trim();
					this.lblEdMerkaIme.Text = e.EdmerkaIme.Trim();
					// Focus is set on the unit box first so that the sent Tab advances from there
					// rather than from the hidden list.
					this.txtEdMerka.Focus();
					//Send Tab
					SendKeys.Send("\t");
				}
			}
			else
				this.txtEdMerka.Focus();
		}

		/// <summary>
		/// Escape in the unit picker hides it and returns focus to the unit box without changing
		/// the entry.
		/// </summary>
		private void m_ctrlAllEdMerki_EscapeFromMerki(object sender, EscapeFromEdMerkiEventArgs arg)
		{
			pnlAddAllEdMerki.Visible = false;
			this.txtEdMerka.Focus();
		}

		private void m_ctrlAllTarifi_NewTarifi(object sender, NewTarifiEventArgs arg)
		{
		}

		private void m_ctrlAllTarifi_MoveInAll(object sender, MoveInAllTarifiEventArgs arg)
		{
		}

		/// <summary>
		/// Escape in the tariff picker hides it and returns focus to the tariff box.
		/// </summary>
		private void m_ctrlAllTarifi_EscapeFromTarifi(object sender, EscapeFromTarifiEventArgs arg)
		{
			pnlAddAllTarifi.Visible = false;
			this.txtTarifa.Focus();
		}

		/// <summary>
		/// Hides the tariff overlay and looks up the chosen code. On a match the label next to the
		/// box shows the tariff percent, the amounts are recalculated, and focus jumps to Record,
		/// since the tariff is the last free-entry field before it.
		/// </summary>
		private void m_ctrlAllTarifi_SelectOneofAllTarifi(object sender, SelectFromAllTarifiEventArgs arg)
		{
			pnlAddAllTarifi.Visible = false;
	
			evveVio.Common.CVratiTarifa vratiTarifa = new evveVio.Common.CVratiTarifa();
			CTarifa ta = vratiTarifa.VratiTarifaPoSifra(arg.Tarifi);

			if (ta != null)
			{
				if(ta.Tarifa != "")
				{
					txtTarifa.Text = ta.Tarifa;
					lblTarifaIme.Text = ta.Procent.ToString().Trim();
					Presmetka();
					this.btnRecord.Focus();
				}
			}
			else
				this.txtTarifa.Focus();
		}

		///////////////////////////////////////////////////////////////////////
		public void ConfigStatus()
		{
			// Reads configuration through the ObjectX service manager and throws if the config
			// service is missing. CENISODDV "D" sets prices with VAT and "N" sets prices without
			// it; any other value keeps the default false. Missing decimal entries keep the
			// defaults of 2 and 3.
			IConfigFunction service = (IConfigFunction) ((ObjectX.Core.Services.ServiceManager)ObjectX.Services.oXServices.Services).GetService(typeof(IConfigFunction));
			if (service == null)
				throw new Exception("iConfigFunctions");

			IConfigObject conf = null;
			conf = service.GetConfig ("CENISODDV");

			IConfigObject confCenaMesta = null;
			confCenaMesta = service.GetConfig("CENA_DECIMALNI_MESTA");

			IConfigObject confKolicinaMesta = null;
			confKolicinaMesta = service.GetConfig("KOLICINA_DECIMALNI_MESTA");

			if(conf.Vrednost == "D")
				m_CeniSoDDV = true;
			else if(conf.Vrednost == "N")
				m_CeniSoDDV = false;

			if(confCenaMesta != null)
				m_cenaDecMesta = (int)confCenaMesta.ObjectVrednost;

			if(confKolicinaMesta != null)
				m_kolicinaDecMesta = (int)confKolicinaMesta.ObjectVrednost;
		}
		///////////////////////////////////////////////////////////////////////
		private void ConfigProveriVnes(bool vnes)
		{
			// Switches between two exclusive control sets. Free-entry mode shows a name text box
			// placed over the code box position, typed unit and tariff boxes with picker buttons,
			// and the domestic product flag. Catalog mode shows the code box with read-only labels
			// for the name, unit, tax-paid flag, tariff and percent.
			if (vnes)
			{
				this.txtProizvodSifra.Visible = false;
				this.lblProizvodIme.Visible = false;
				this.lblEdmerka.Visible = false;
				this.lblPlatDanOpis.Visible = false;
				this.lblPlatenDanok.Visible = false;
				this.lblTarifa.Visible = false;
				this.lbltarifaProcent.Visible = false;
				this.lblTarifaProcentFix.Visible = false;
				this.dropBtnProizvod.Visible = false;

				this.txtProizvodIme.Visible = true;
				this.txtEdMerka.Visible = true;
				this.txtTarifa.Visible = true;
				this.lblEdMerkaIme.Visible = true;
				this.lblTarifaIme.Visible = true;
				this.lblTarImeProcent.Visible = true;
				this.lblTarifaSVFix.Visible = true;
				this.lblEdMerkaSVFix.Visible = true;
				this.dropBtnEdMerka.Visible = true;
				this.dropBtnTarifa.Visible = true;
				this.lblDomasenProizvod.Visible = true;
				this.txtDomasenProizvod.Visible = true;
			}
			else
			{
				this.txtProizvodSifra.Visible = true;
				this.lblProizvodIme.Visible = true;
				this.lblEdmerka.Visible = true;
				this.lblPlatDanOpis.Visible = true;
				this.lblPlatenDanok.Visible = true;
				this.lblTarifa.Visible = true;
				this.lbltarifaProcent.Visible = true;
				this.lblTarifaProcentFix.Visible = true;
				this.dropBtnProizvod.Visible = true;

				this.txtProizvodIme.Visible = false;
				this.txtEdMerka.Visible = false;
				this.txtTarifa.Visible = false;
				this.lblEdMerkaIme.Visible = false;
				this.lblTarifaIme.Visible = false;
				this.lblTarImeProcent.Visible = false;
				this.lblTarifaSVFix.Visible = false;
				this.lblEdMerkaSVFix.Visible = false;
				this.dropBtnEdMerka.Visible = false;
				this.dropBtnTarifa.Visible = false;
				this.lblDomasenProizvod.Visible = false;
				this.txtDomasenProizvod.Visible = false;
			}
		}
		///////////////////////////////////////////////////////////////////////
		private void ObjectToControl(CProizvod proizvod)
		{
			// Fills the catalog controls from a chosen product. The tariff percent comes from the
			// reloaded tariff collection; when the product has no tariff, the percent label keeps
			// its previous text. The price box takes ProdaznaCena whatever the VAT setting is.
			// Quantity and discount reset to "0", and the amounts show zero formatted with nfi,
			// for example "0.00" with two decimals.
			if (proizvod.Tarifa.Tarifa != "")
			{
				m_colTarifa.Initialize();
				m_TA = m_colTarifa.FindTarifa(proizvod.Tarifa.Tarifa);
				this.lbltarifaProcent.Text = m_TA.Procent.ToString();
			}
			
			txtProizvodSifra.Text = proizvod.ProizvodSifra.Trim();
			txtProdaznaCena.Text = proizvod.ProdaznaCena.ToString().Trim();
			this.lblProizvodIme.Text = proizvod.ProizvodIme.Trim();
			this.lblTarifa.Text = proizvod.Tarifa.Tarifa.Trim();
			this.lblEdmerka.Text = proizvod.Edmerka.Edmerka.Trim();

			if (proizvod.PlatenDanok )
				this.lblPlatenDanok.Text = Lang.GetString("D");
			else
				this.lblPlatenDanok.Text = Lang.GetString("N");

			this.txtKolicina.Text = nula.ToString();
			this.txtRabatPoStavka.Text = nula.ToString();
			this.lblIznosBezDDV.Text = nula.ToString("N",nfi);
			this.lblIznosDDV.Text = nula.ToString("N",nfi);
			this.lblIznosSoDDV.Text = nula.ToString("N",nfi);

		}
		///////////////////////////////////////////////////////////////////////
		private void ObjectToControl()
		{
			// Fills the catalog controls from m_Stavka. It first re-reads the product to refresh
			// ArtikalDDV from the current catalog, and keeps the item's own flag when the lookup
			// returns null or an empty code. Amount labels are zeroed here, so callers that need
			// totals run Presmetka afterwards.
			txtProizvodSifra.Text = m_Stavka.Proizvod.ProizvodSifra.Trim();
			evveVio.Common.CVratiProizvod vratiProizvod = new evveVio.Common.CVratiProizvod();
			CProizvod p = vratiProizvod.FindProizvod(m_Stavka.Proizvod.ProizvodSifra.Trim());
			
			if (p != null)
				if(p.ProizvodSifra != "")
					m_Stavka.ArtikalDDV = p.PlatenDanok;
			           
			if(m_Stavka.ArtikalDDV)
			{
				lblPlatenDanok.Text = Lang.GetString("D");
			}
			else
			{
				lblPlatenDanok.Text = Lang.GetString("N");
			}
           
				// Shows whichever stored price matches the VAT configuration, so editing and
				// saving round-trip through the same field.
				if(m_CeniSoDDV)
				{
					txtProdaznaCena.Text = Convert.ToString(m_Stavka.ProdaznaCenaSoDDV).Trim();
				}
				else
				{
					txtProdaznaCena.Text = Convert.ToString(m_Stavka.ProdaznaCenaBezDDV).Trim();
				}
			this.txtKolicina.Text = Convert.ToString(m_Stavka.Kolicina).Trim();
			this.txtRabatPoStavka.Text = Convert.ToString(m_Stavka.RabatProcent).Trim();
			this.lblProizvodIme.Text = m_Stavka.Proizvod.ProizvodIme.Trim();
			this.lblTarifa.Text = m_Stavka.Tarifa.Trim();
			this.lbltarifaProcent.Text = m_Stavka.TarifaProcent.ToString().Trim();
			this.lblEdmerka.Text = m_Stavka.Proizvod.Edmerka.Edmerka.Trim();
			this.lblIznosBezDDV.Text = nula.ToString("N",nfi);
			this.lblIznosDDV.Text = nula.ToString("N",nfi);
			this.lblIznosSoDDV.Text = nula.ToString("N",nfi);
		}
		///////////////////////////////////////////////////////////////////////
		private void ObjectToControlSV()
		{
			// Clears both name labels first so a failed unit or tariff lookup below leaves them
			// empty instead of showing the previous item's names.
			this.lblEdMerkaIme.Text = "";
			this.lblTarifaIme.Text = "";
			txtProizvodIme.Text = m_Stavka.Proizvod.ProizvodIme.Trim();
			
			// Free-entry items are always treated as taxable.
			m_Stavka.ArtikalDDV = true;

				if(m_CeniSoDDV)
				{
					txtProdaznaCena.Text = Convert.ToString(m_Stavka.ProdaznaCenaSoDDV).Trim();
				}
				else
				{
					txtProdaznaCena.Text = Convert.ToString(m_Stavka.ProdaznaCenaBezDDV).Trim();
				}

			// The unit code is shown even if it is unknown to the lookup; only its name depends on
			// a successful lookup.
			txtEdMerka.Text = m_Stavka.Proizvod.Edmerka.Edmerka;
			evveVio.Common.CVratiEdMerka vratiEdMerka = new evveVio.Common.CVratiEdMerka();
			CEdmerka e = vratiEdMerka.FindEdMerka(m_Stavka.Proizvod.Edmerka.Edmerka);

			if (e != null)
				if(e.Edmerka != "")
				{
					this.lblEdMerkaIme.Text = e.EdmerkaIme.Trim();
				}				

			this.txtKolicina.Text = Convert.ToString(m_Stavka.Kolicina).Trim();
			this.txtTarifa.Text = m_Stavka.Tarifa.Trim();
			
			evveVio.Common.CVratiTarifa vratiTarifa = new evveVio.Common.CVratiTarifa();
			CTarifa ta = vratiTarifa.VratiTarifaPoSifra(m_Stavka.Tarifa.Trim());

			if (ta != null)
				if(ta.Tarifa != "")
					lblTarifaIme.Text = ta.TarifaIme.Trim();

			this.txtRabatPoStavka.Text = Convert.ToString(m_Stavka.RabatProcent).Trim();

			// The domestic flag is shown as the localized "D" or "N" string, which
			// txtDomasenProizvod_Leave and the Record path compare against.
			if (m_Stavka.Proizvod.DomasenProizvod )
				this.txtDomasenProizvod.Text = Lang.GetString("D");
			else
				this.txtDomasenProizvod.Text = Lang.GetString("N");

			this.lblIznosBezDDV.Text = nula.ToString("N",nfi);
			this.lblIznosDDV.Text = nula.ToString("N",nfi);
			this.lblIznosSoDDV.Text = nula.ToString("N",nfi);
		}
		///////////////////////////////////////////////////////////////////////
		private void ControlToObjectSV()
		{
			// Copies the free-entry controls into m_Stavka. The tariff percent is set only when
			// the tariff lookup succeeds; otherwise the item keeps its earlier percent. Numbers
			// are parsed with Convert.ToSingle using the current culture.
			m_Stavka.Proizvod.Tarifa.Tarifa = txtTarifa.Text.Trim();
			m_Stavka.Tarifa = txtTarifa.Text.Trim();

			evveVio.Common.CVratiTarifa vratiTarifa = new evveVio.Common.CVratiTarifa();
			CTarifa ta = vratiTarifa.VratiTarifaPoSifra(txtTarifa.Text.Trim());

			if (ta != null)
				if(ta.Tarifa != "")
				{
					m_Stavka.TarifaProcent = ta.Procent;
					m_Stavka.Proizvod.Tarifa.Procent = ta.Procent;
				}
			
			m_Stavka.Proizvod.Edmerka.Edmerka = this.txtEdMerka.Text.Trim();

			evveVio.Common.CVratiEdMerka vratiEdMerka = new evveVio.Common.CVratiEdMerka();
			CEdmerka e = vratiEdMerka.FindEdMerka(this.txtEdMerka.Text.Trim());

			if (e != null)
				if(e.Edmerka != "")
				{
					m_Stavka.Proizvod.Edmerka.EdmerkaIme = e.EdmerkaIme.Trim();
				}

			// "SV" is the fixed product code given to every free-entry item.
			m_Stavka.Proizvod.ProizvodSifra = "SV";
			m_Stavka.Proizvod.ProizvodIme = this.txtProizvodIme.Text.Trim();
			m_Stavka.Kolicina = Convert.ToSingle(this.txtKolicina.Text.Trim());
			m_Stavka.ArtikalDDV = true;

			if(m_CeniSoDDV)
				m_Stavka.ProdaznaCenaSoDDV = Convert.ToSingle(this.txtProdaznaCena.Text);
			else
				m_Stavka.ProdaznaCenaBezDDV = Convert.ToSingle(this.txtProdaznaCena.Text);
			m_Stavka.RabatProcent = Convert.ToSingle(this.txtRabatPoStavka.Text.Trim());

			// Any text other than the localized "D", including an empty box, stores the item as
			// not domestic.
			if (this.txtDomasenProizvod.Text == Lang.GetString("D"))
				m_Stavka.Proizvod.DomasenProizvod = true;
			else
				m_Stavka.Proizvod.DomasenProizvod = false;
		}
		///////////////////////////////////////////////////////////////////////
		private void ControlToObject()
		{
			// Copies the catalog controls into m_Stavka. Name, unit, tax-paid flag and domestic
			// flag come from the product found in collProizvod by the trimmed code, not from the
			// labels. The tariff and its percent come from the reloaded tariff collection, and are
			// left unchanged when the product has no tariff.
			CProizvod proizvod = collProizvod.FindProizvod(this.txtProizvodSifra.Text.Trim());

			if (proizvod.Tarifa.Tarifa != "")
			{
				m_colTarifa.Initialize();
				m_TA = m_colTarifa.FindTarifa(proizvod.Tarifa.Tarifa);
				m_Stavka.Proizvod.Tarifa.Procent = m_TA.Procent;
				m_Stavka.Proizvod.Tarifa.Tarifa = m_TA.Tarifa;
				m_Stavka.TarifaProcent = m_TA.Procent;
				m_Stavka.Tarifa = m_TA.Tarifa;
			}
			m_Stavka.Proizvod.ProizvodSifra = txtProizvodSifra.Text.Trim();
			m_Stavka.Proizvod.ProizvodIme = proizvod.ProizvodIme;
			m_Stavka.Proizvod.Edmerka = proizvod.Edmerka;
			m_Stavka.Kolicina = Convert.ToSingle(this.txtKolicina.Text.Trim());
			m_Stavka.ArtikalDDV = proizvod.PlatenDanok;
			
			if(m_CeniSoDDV)
				m_Stavka.ProdaznaCenaSoDDV = Convert.ToSingle(this.txtProdaznaCena.Text);
			else
				m_Stavka.ProdaznaCenaBezDDV = Convert.ToSingle(this.txtProdaznaCena.Text);

			m_Stavka.RabatProcent = Convert.ToSingle(this.txtRabatPoStavka.Text.Trim());
			m_Stavka.Proizvod.DomasenProizvod = proizvod.DomasenProizvod;
		}
		///////////////////////////////////////////////////////////////////////
		private CStavka ControlToObjectSV_Presmetka()
		{
			// Builds a temporary free-entry item from the controls with the same rules as
			// ControlToObjectSV, so the amount preview never changes m_Stavka before Record. Any
			// change to one of these two methods needs the same change in the other.
			CStavka stavka = new CStavka();
			stavka.IsDenarska = m_isDenarska;

			stavka.Proizvod.Tarifa.Tarifa = txtTarifa.Text.Trim();
			stavka.Tarifa = txtTarifa.Text.Trim();

			evveVio.Common.CVratiTarifa vratiTarifa = new evveVio.Common.CVratiTarifa();
			CTarifa ta = vratiTarifa.VratiTarifaPoSifra(txtTarifa.Text.Trim());

			if (ta != null)
				if(ta.Tarifa != "")
				{
					stavka.TarifaProcent = ta.Procent;
					stavka.Proizvod.Tarifa.Procent = ta.Procent;
				}
			
			stavka.Proizvod.Edmerka.Edmerka = this.txtEdMerka.Text.Trim();

			evveVio.Common.CVratiEdMerka vratiEdMerka = new evveVio.Common.CVratiEdMerka();
			CEdmerka e = vratiEdMerka.FindEdMerka(this.txtEdMerka.Text.Trim());

			if (e != null)
				if(e.Edmerka != "")
				{
					stavka.Proizvod.Edmerka.EdmerkaIme = e.EdmerkaIme.Trim();
				}

			stavka.Proizvod.ProizvodSifra = "SV";
			stavka.Proizvod.ProizvodIme = this.txtProizvodIme.Text.Trim();
			stavka.Kolicina = Convert.ToSingle(this.txtKolicina.Text.Trim());
			stavka.ArtikalDDV = true;

			if(m_CeniSoDDV)
				stavka.ProdaznaCenaSoDDV = Convert.ToSingle(this.txtProdaznaCena.Text);
			else
				stavka.ProdaznaCenaBezDDV = Convert.ToSingle(this.txtProdaznaCena.Text);
			stavka.RabatProcent = Convert.ToSingle(this.txtRabatPoStavka.Text.Trim());

			if (this.txtDomasenProizvod.Text == Lang.GetString("D"))
				stavka.Proizvod.DomasenProizvod = true;
			else
				stavka.Proizvod.DomasenProizvod = false;

			return stavka;
		}
		///////////////////////////////////////////////////////////////////////
		private CStavka ControlToObject_Presmetka()
		{
			// Temporary catalog-mode item for the preview, built with the same rules as
			// ControlToObject. The two methods must be kept in step.
			CStavka stavka = new CStavka();
			stavka.IsDenarska = m_isDenarska;

			CProizvod proizvod = collProizvod.FindProizvod(this.txtProizvodSifra.Text.Trim());

			if (proizvod.Tarifa.Tarifa != "")
			{
				m_colTarifa.Initialize();
				m_TA = m_colTarifa.FindTarifa(proizvod.Tarifa.Tarifa);
				stavka.Proizvod.Tarifa.Procent = m_TA.Procent;
				stavka.Proizvod.Tarifa.Tarifa = m_TA.Tarifa;
				stavka.TarifaProcent = m_TA.Procent;
				stavka.Tarifa = m_TA.Tarifa;
			}
			stavka.Proizvod.ProizvodSifra = txtProizvodSifra.Text.Trim();
			stavka.Proizvod.ProizvodIme = proizvod.ProizvodIme;
			stavka.Proizvod.Edmerka = proizvod.Edmerka;
			stavka.Kolicina = Convert.ToSingle(this.txtKolicina.Text.Trim());
			stavka.ArtikalDDV = proizvod.PlatenDanok;
			
			if(m_CeniSoDDV)
				stavka.ProdaznaCenaSoDDV = Convert.ToSingle(this.txtProdaznaCena.Text);
			else
				stavka.ProdaznaCenaBezDDV = Convert.ToSingle(this.txtProdaznaCena.Text);
			stavka.RabatProcent = Convert.ToSingle(this.txtRabatPoStavka.Text.Trim());
			stavka.Proizvod.DomasenProizvod = proizvod.DomasenProizvod;
			return stavka;
		}
		///////////////////////////////////////////////////////////////////////
		public void NewStavka()
		{
			// Public reset for entering a new item. In free-entry mode the active tariff and unit
			// are written after ObjectToControlSV, replacing the new item's empty values. In both
			// modes indexNaStavka becomes -1 and correction mode is turned off.
			if (m_SlobodenVnes)
			{
				m_Stavka = new CStavka();
				m_Stavka.IsDenarska = m_isDenarska;
				ObjectToControlSV();
			
				this.txtProizvodIme.Focus();
				indexNaStavka = -1;
				korekcija = false;

				this.txtTarifa.Text = FindDefaultTarifa();
				this.txtEdMerka.Text = FindDefaultEdMerka();
			}
			else
			{
				m_Stavka = new CStavka();
				m_Stavka.IsDenarska = m_isDenarska;
				ObjectToControl();
			
				this.txtProizvodSifra.Focus();
				indexNaStavka = -1;
				korekcija = false;
			}
		}
		///////////////////////////////////////////////////////////////////////
		public void pnlStavkaKorekcija(CStavka Stavka,int index)
		{
			// Loads an existing item for correction and remembers its index so SendStavka can
			// report it back. Presmetka runs because the object-to-control methods leave the
			// amount labels at zero.
			if (m_SlobodenVnes)
			{
				indexNaStavka = index;
				m_Stavka = Stavka;
				ObjectToControlSV();
				this.Presmetka();
				korekcija = true;
			}
			else
			{
				indexNaStavka = index;
				m_Stavka = Stavka;
				ObjectToControl();
				this.Presmetka();
				korekcija = true;
			}
		}
		///////////////////////////////////////////////////////////////////////
		private void Presmetka()
		{
			// Builds a temporary item from the controls and shows its totals: Iznos in the
			// with-VAT label, DDVPoStavka as VAT and Neto in the without-VAT label. Each value is
			// rounded to the price decimals and then formatted with nfi. With two decimals, for
			// example, a Neto of 1234.5678 becomes 1234.57 and is shown as "1,234.57".
			CStavka stavka;
			if (m_SlobodenVnes)
			{
				stavka = ControlToObjectSV_Presmetka();
				this.lblIznosSoDDV.Text = System.Math.Round(stavka.Iznos, m_cenaDecMesta).ToString("N",nfi);
				this.lblIznosDDV.Text = System.Math.Round(stavka.DDVPoStavka, m_cenaDecMesta).ToString("N",nfi);
				this.lblIznosBezDDV.Text = System.Math.Round(stavka.Neto, m_cenaDecMesta).ToString("N",nfi);
			}
			else
			{
				stavka = this.ControlToObject_Presmetka();
				this.lblIznosSoDDV.Text = System.Math.Round(stavka.Iznos, m_cenaDecMesta).ToString("N",nfi);
				this.lblIznosDDV.Text = System.Math.Round(stavka.DDVPoStavka, m_cenaDecMesta).ToString("N",nfi);
				this.lblIznosBezDDV.Text = System.Math.Round(stavka.Neto, m_cenaDecMesta).ToString("N",nfi);
			}
		}
		///////////////////////////////////////////////////////////////////////
		private bool txtProizvodSifra_Validate()
		{
			bool ret = true;
			evveVio.Common.CVratiProizvod vratiProizvod = new evveVio.Common.CVratiProizvod();
			// Codes are padded with spaces and cut to 13 characters, the code box MaxLength,
			// before lookup. For example "AB" is looked up as "AB" followed by 11 spaces.
			evveVio.Common.CProizvod proizvod =  vratiProizvod.FindProizvod(this.txtProizvodSifra.Text.Trim().PadRight(13,' ').Substring(0,13));
			if (proizvod == null)
			{
				System.Windows.Forms.MessageBox.Show (Lang.GetString ("messDBaseProblem"),Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.txtProizvodSifra.Focus();
				ret = false;
			}
			else
			{
				if (proizvod == null)
				{
					System.Windows.Forms.MessageBox.Show(Lang.GetString ("NePostoiProizvod"),Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					this.txtProizvodSifra.Focus();
					ret = false;
				}
				else
				{
					ret = true;
				}
			}
			return ret;
		}
		#endregion

		#region Events

		/// <summary>
		/// Enter on an empty code box opens the full product list. Otherwise the padded code is
		/// looked up exactly. On a match the fields are filled and a Tab moves on; failing that,
		/// the text is used as a filter and the list opens only if something matches. Escape raises
		/// ClosePnlStavka.
		/// </summary>
		private void txtProizvodSifra_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool ok=false;
			switch (e.KeyChar)
			{
				case '\r':
					if (this.txtProizvodSifra.Text.Trim() == "")
					{
						PregledAllProizvodi(); 
						ok = false;
					}
				    else
					{

						evveVio.Common.CVratiProizvod vratiProizvod = new evveVio.Common.CVratiProizvod();
						// The returned product's code being empty is what marks "no exact match"
						// here, not a null result.
						evveVio.Common.CProizvod proizvod =  vratiProizvod.FindProizvod(this.txtProizvodSifra.Text.Trim().PadRight(13,' ').Substring(0,13));
						if (proizvod.ProizvodSifra != "")
						{
							// In correction mode the item's own stored values are reloaded instead
							// of the found product, which also puts the item's code back into the
							// code box.
							if (korekcija)
							{
								this.ObjectToControl();
								SendKeys.Send("\t");
							}
							else
							{
								this.ObjectToControl(proizvod);
								SendKeys.Send("\t");
							}
						}
						else
						{
							// A failed exact match falls back to a filtered list; with no matches
							// at all the text is selected so it can be retyped.
							string znaci = this.txtProizvodSifra.Text.Trim();

							collProizvod.Initialize();
							if (collProizvod.FindProizvodPoSifra(znaci))
							{
								ctrlAllPro.Initialize(collProizvod);
								panelAddCtrl.Visible = true;
								ctrlAllPro.lstViewAllProizvodi.Focus ();
							}
							else
							{   
								MessageBox.Show (Lang.GetString ("NePostoiProizvod"),Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
								this.txtProizvodSifra.Focus();
								this.txtProizvodSifra.SelectAll ();
							}
						}
					}
					break;
				case (char)27:					
					ClosePnlStavka(this,null);
					break;				
			}
		}

		/// <summary>
		/// Reloads the whole catalog into the product picker, shows the overlay and focuses its
		/// list.
		/// </summary>
		private void PregledAllProizvodi()
		{
			collProizvod.Initialize();
			ctrlAllPro.Initialize(collProizvod);
			panelAddCtrl.Visible = true;
			ctrlAllPro.lstViewAllProizvodi.Focus ();
		}

		/// <summary>
		/// Enter moves to the next field by sending Tab; Escape closes the form.
		/// </summary>
		private void txtKolicina_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");
					break;
				case (char)27:
					ClosePnlStavka(this,null);
					break;	
			}

		}

		private void txtProdaznaCena_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");
					break;
				case (char)27:
					ClosePnlStavka(this,null);
					break;	
			}
		}

		/// <summary>
		/// In catalog mode the discount is the last input, so Enter recalculates the amounts and
		/// jumps to Record. In free-entry mode the unit and tariff still follow, so Enter only tabs
		/// onward.
		/// </summary>
		private void txtRabatPoStavka_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case '\r':
					if (m_SlobodenVnes)
						SendKeys.Send("\t");
					else
					{
						this.Presmetka();
						this.btnRecord.Focus();
					}
					break;
				case (char)27:
					ClosePnlStavka(this,null);
					break;	
			}
		}

		/// <summary>
		/// The Down arrow in the code box starts a name search on the typed text. An empty box does
		/// nothing.
		/// </summary>
		private void txtProizvodSifra_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down)
			{
				string znaci;
				if (this.txtProizvodSifra.Text.Trim() != "" )
				{
					znaci = this.txtProizvodSifra.Text.Trim();
					FindProizvodPoZnaciIme(znaci);
				}
			}
		}

		/// <summary>
		/// Filters the catalog by name, binds the result to the picker, then reloads the full
		/// collection. That way later lookups, such as the one in
		/// ctrlAllPro_SelectOneOffAllProizvodi, search the reloaded collection.
		/// </summary>
		private void FindProizvodPoZnaciIme(string znaci)
		{
			collProizvod.Initialize();

			collProizvod.FindProizvodPoIme(znaci);

			ctrlAllPro.Initialize(collProizvod);
				
			collProizvod.Initialize();
			panelAddCtrl.Visible = true;
			ctrlAllPro.lstViewAllProizvodi.Focus ();
		}


		private void ctrlAllPro_NewProizvod(object sender, NewProizvodEventArgs arg)
		{
		
		}

		/// <summary>
		/// Fills the form from the product chosen in the list, hides the list and puts focus on
		/// quantity, the next field to fill.
		/// </summary>
		private void ctrlAllPro_SelectOneOffAllProizvodi(object sender, SelectFromAllProizvodiEventArgs arg)
		{
			CProizvod proizvod = collProizvod.FindProizvod(arg.Proizvod.Trim());

			ObjectToControl(proizvod);
			panelAddCtrl.Visible = false;
			this.txtKolicina.Focus();
		}

		/// <summary>
		/// Escape in the product list hides it and returns focus to the code box without changing
		/// the entry.
		/// </summary>
		private void ctrlAllPro_EscapeFromProizvodi(object sender, EscapeFromProizvodiEventArgs arg)
		{
			panelAddCtrl.Visible = false;
			this.txtProizvodSifra.Focus();
		}

		#endregion

		#region Class specific
		/// <summary>
		/// Validates the entry and, when it passes, copies the controls into m_Stavka and raises
		/// SendStavka with the item and indexNaStavka (-1 for a new item).
		/// </summary>
		private void btnRecord_Click(object sender, System.EventArgs e)
		{
			bool tarif_pos = false;
			bool edmer_pos = false;

			if (m_SlobodenVnes)
			{
				// Free-entry mode needs a name, unit and tariff. Both codes must also resolve
				// through their lookups; the unit is checked first, so when both are unknown the
				// unit warning appears.
				if (this.txtProizvodIme.Text != "" && 
					this.txtEdMerka.Text != "" && 
					this.txtTarifa.Text !="")
				{
					evveVio.Common.CVratiTarifa vratiTarifa = new evveVio.Common.CVratiTarifa();
					CTarifa ta = vratiTarifa.VratiTarifaPoSifra(txtTarifa.Text.Trim());

					if (ta != null)
						if(ta.Tarifa != "")
						{
							tarif_pos = true;
						}

					evveVio.Common.CVratiEdMerka vratiEdMerka = new evveVio.Common.CVratiEdMerka();
					CEdmerka edmerka = vratiEdMerka.FindEdMerka(txtEdMerka.Text.Trim());

					if (edmerka != null)
						if(edmerka.Edmerka != "")
						{
							edmer_pos = true;
						}

					// Only when both lookups succeed is m_Stavka overwritten; a failure leaves the
					// item untouched and focuses the bad box with its text selected.
					if (edmer_pos)
					{
						if (tarif_pos)
						{
							this.ControlToObjectSV();
							SendStavka( this, new SendStavkaEventArgs(m_Stavka, indexNaStavka));
						}
						else
						{
							string mesage= Lang.GetString ("messNePostoiVakva")+ " " + Lang.GetString ("Tarifa").ToLower () + "!";

							System.Windows.Forms.MessageBox.Show (mesage,Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							this.txtTarifa.Focus();
							this.txtTarifa.SelectAll ();
						}
					}
					else
					{
						string mesage= Lang.GetString ("messNePostoiVakva")+ " " + Lang.GetString ("edMerka").ToLower () + "!";

						System.Windows.Forms.MessageBox.Show (mesage,Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.txtEdMerka.Focus();
						this.txtEdMerka.SelectAll ();
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(Lang.GetString ("messUncompletedData"),Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
		
					this.txtProizvodIme.Focus();
				}

			}
			else
			{
				if (this.txtProizvodSifra.Text != "" )
				{
					evveVio.Common.CVratiProizvod vratiProizvod = new evveVio.Common.CVratiProizvod();
					// The catalog path checks the padded code exactly, like the Enter handler.
					// ControlToObject then reads the product from collProizvod by the trimmed
					// code.
					evveVio.Common.CProizvod proizvod =  vratiProizvod.FindProizvod(this.txtProizvodSifra.Text.Trim().PadRight(13,' ').Substring(0,13));
					if (proizvod.ProizvodSifra != "")
					{
						ControlToObject();
						SendStavka( this, new SendStavkaEventArgs(m_Stavka, indexNaStavka));
					}
					else
					{
						System.Windows.Forms.MessageBox.Show (Lang.GetString ("NePostoiProizvod"),Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.txtProizvodSifra.Focus();
						this.txtProizvodSifra.SelectAll ();
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(Lang.GetString ("messUncompletedData"),Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
		
					this.txtProizvodSifra.Focus();
				}
			}
		}

		/// <summary>
		/// Cancel raises ClosePnlStavka without copying anything into m_Stavka.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			ClosePnlStavka(this,null);
		}

		/// <summary>
		/// Escape while Record has focus closes the form, the same as in the input boxes.
		/// </summary>
		private void btnRecord_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)27)
			{
				ClosePnlStavka(this,null);
			}
		}

		/// <summary>
		/// Enter on an empty name shows a warning and keeps focus. A non-empty name tabs on to the
		/// next field.
		/// </summary>
		private void txtProizvodIme_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case '\r':
					if (this.txtProizvodIme.Text == "")
						System.Windows.Forms.MessageBox.Show (Lang.GetString ("noInsertProizvod"),Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					else
						SendKeys.Send("\t");
					break;
				case (char)27:
					ClosePnlStavka(this,null);
					break;	
			}
		}

		/// <summary>
		/// Enter on an empty unit box opens the unit picker. A known unit shows its name and tabs
		/// on. A result with an empty code gives a warning with the text selected.
		/// </summary>
		private void txtEdMerka_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case '\r':
					if (this.txtEdMerka.Text != "" )
					{
						evveVio.Common.CVratiEdMerka vratiEdMerka = new evveVio.Common.CVratiEdMerka();
						CEdmerka edmerka = vratiEdMerka.FindEdMerka(this.txtEdMerka.Text.Trim());

						if (edmerka != null)
						{
							if(edmerka.Edmerka != "")
							{
								this.lblEdMerkaIme.Text = edmerka.EdmerkaIme.Trim();
								SendKeys.Send("\t");
							}
							else
							{
								string mesage= Lang.GetString ("messNePostoiVakva")+ " " + Lang.GetString ("edMerka").ToLower () + "!";

								System.Windows.Forms.MessageBox.Show (mesage,Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
								this.txtEdMerka.Focus();
								this.txtEdMerka.SelectAll ();
							}
						}
					}
					else
					{
						PregledAllEdMerki();
					}
					break;
				case (char)27:
					ClosePnlStavka(this,null);
					break;	
			}
		}

		/// <summary>
		/// Enter on an empty tariff box opens the tariff picker. A known tariff shows its percent,
		/// recalculates the amounts and jumps to Record. A null lookup result gives a warning with
		/// the text selected.
		/// </summary>
		private void txtTarifa_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case '\r':
					if (this.txtTarifa.Text != "")
					{
						evveVio.Common.CVratiTarifa vratiTarifa = new evveVio.Common.CVratiTarifa();
						CTarifa ta = vratiTarifa.VratiTarifaPoSifra(this.txtTarifa.Text.Trim());
						
						if (ta != null)
						{
							if(ta.Tarifa != "")
							{
								this.lblTarifaIme.Text = ta.Procent.ToString().Trim();
								this.Presmetka();
								this.btnRecord.Focus();
							}
						}
						else
						{
						    string mesage= Lang.GetString ("messNePostoiVakva")+ " " + Lang.GetString ("Tarifa").ToLower () + "!";

							System.Windows.Forms.MessageBox.Show (mesage,Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							this.txtTarifa.Focus();
							this.txtTarifa.SelectAll ();
						}
					}
					else
					{
						PregledAlltarifi();
					}
					break;
				case (char)27:
					ClosePnlStavka(this,null);
					break;	
			}
		}

		/// <summary>
		/// Enter requires a non-empty domestic flag before tabbing on. Whether the value is exactly
		/// "D" or "N" is checked when the box loses focus.
		/// </summary>
		private void txtDomasenProizvod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool ok = true;
			
			switch (e.KeyChar)
			{
				case '\r':
					if (this.txtDomasenProizvod.Text.Trim() == "")
					{
						ok = false;
						System.Windows.Forms.MessageBox.Show(Lang.GetString ("messTypeDN"),Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}

					if (ok)
					{
						SendKeys.Send("\t");
					}
					break;
				case (char)27:
					ClosePnlStavka(this,null);
					break;	
			}
		}

		/// <summary>
		/// The box is upper-cased and holds one character, so valid input is exactly the localized
		/// "D" or "N". Any other value warns and pulls focus back into the box.
		/// </summary>
		private void txtDomasenProizvod_Leave(object sender, System.EventArgs e)
		{
			string da = this.txtDomasenProizvod.Text;

			if (da != Lang.GetString("D") && da != Lang.GetString("N"))
			{
				System.Windows.Forms.MessageBox.Show(Lang.GetString ("messTypeDN"),Lang.GetString ("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.txtDomasenProizvod.Focus();
			}
		}

		/// <summary>
		/// Lets the owner read or reset the correction flag that NewStavka clears and
		/// pnlStavkaKorekcija sets.
		/// </summary>
		public bool Korekcija
		{
			get {return korekcija;}
			set {korekcija = value;}
		}

		#endregion
	}
}
