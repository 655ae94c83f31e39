using System;
using System.Drawing;
using System.Windows.Forms;
using evveVio.Controls;

namespace Accounting
{
	public partial class pnlIzleznaFaktura : System.Windows.Forms.UserControl
	{
		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlIzleznaFaktura));
            this.m_grpFaktura = new System.Windows.Forms.GroupBox();
            this.pnlListViewButton = new System.Windows.Forms.Panel();
            this.btnEscapeLstView = new System.Windows.Forms.Button();
            this.btnNadolu = new System.Windows.Forms.Button();
            this.btnNagore = new System.Windows.Forms.Button();
            this.btnIzbrisiStavka = new System.Windows.Forms.Button();
            this.btnPromeniStavka = new System.Windows.Forms.Button();
            this.btnNovaStavka = new System.Windows.Forms.Button();
            this.dropBtnFaktura = new evveVio.Controls.DropDownButton();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.lblPressInsert = new System.Windows.Forms.Label();
            this.m_grpHeaderFaktura = new System.Windows.Forms.GroupBox();
            this.dropBtnPosrednik = new evveVio.Controls.DropDownButton();
            this.dropBtnKomitent = new evveVio.Controls.DropDownButton();
            this.txtIspratnicaBroj = new txtControl();
            this.lblIspratnicaBroj = new System.Windows.Forms.Label();
            this.txtDatumNaDDO = new maskedtxtControl();
            this.txtDatum = new maskedtxtControl();
            this.lblPosrednik = new System.Windows.Forms.Label();
            this.lblPosrednikOpis = new System.Windows.Forms.Label();
            this.txtPosrednik = new txtControl();
            this.lblFirmaIme = new System.Windows.Forms.Label();
            this.txtFirmaSifra = new txtControl();
            this.lblKupuvac = new System.Windows.Forms.Label();
            this.lblDatum = new System.Windows.Forms.Label();
            this.lblDatumNaDDO = new System.Windows.Forms.Label();
            this.lblNalog = new System.Windows.Forms.Label();
            this.lblNalogIme = new System.Windows.Forms.Label();
            this.txtBrojFaktura = new txtControl();
            this.lblBrojNaFaktura = new System.Windows.Forms.Label();
            this.m_lstStavki = new System.Windows.Forms.ListView();
            this.colRedenBroj = new System.Windows.Forms.ColumnHeader();
            this.colSifra = new System.Windows.Forms.ColumnHeader();
            this.colProizvodIme = new System.Windows.Forms.ColumnHeader();
            this.colEdmerka = new System.Windows.Forms.ColumnHeader();
            this.colTarifa = new System.Windows.Forms.ColumnHeader();
            this.colRabat = new System.Windows.Forms.ColumnHeader();
            this.colKolicina = new System.Windows.Forms.ColumnHeader();
            this.colCena = new System.Windows.Forms.ColumnHeader();
            this.m_grpFooterFaktura = new System.Windows.Forms.GroupBox();
            this.lblValuta = new System.Windows.Forms.Label();
            this.txtValuta = new txtControl();
            this.dropBtnValuti = new evveVio.Controls.DropDownButton();
            this.lblKurs = new System.Windows.Forms.Label();
            this.txtKurs = new txtNumericControl();
            this.dropBtnLice = new evveVio.Controls.DropDownButton();
            this.dropBtnPlacanje = new evveVio.Controls.DropDownButton();
            this.lblDDVFix = new System.Windows.Forms.Label();
            this.lblDDV = new System.Windows.Forms.Label();
            this.txtDirektor = new txtControl();
            this.txtStokataJaPrimil = new txtControl();
            this.txtFakturantSifra = new txtControl();
            this.txtKomentar = new txtControl();
            this.txtManipulativniTrosoci = new txtNumericControl();
            this.txtTransport = new txtNumericControl();
            this.txtRabat = new txtNumericControl();
            this.txtBezkamatenRok = new txtNumericControl();
            this.txtNacinNaPlacanje = new txtControl();
            this.lblBezkamatenRok = new System.Windows.Forms.Label();
            this.lblRabat = new System.Windows.Forms.Label();
            this.lblTransport = new System.Windows.Forms.Label();
            this.lblVkupnoKomentar = new System.Windows.Forms.Label();
            this.lblVkupno = new System.Windows.Forms.Label();
            this.lblZaPlacanjeFix = new System.Windows.Forms.Label();
            this.lblZaPlacanje = new System.Windows.Forms.Label();
            this.lblKomentar = new System.Windows.Forms.Label();
            this.lblFakturiralFix = new System.Windows.Forms.Label();
            this.lblNacinNaPlacanje = new System.Windows.Forms.Label();
            this.lblNacinNaPlacanjeIme = new System.Windows.Forms.Label();
            this.lblStokataJaPrimilFix = new System.Windows.Forms.Label();
            this.lblDirektor = new System.Windows.Forms.Label();
            this.lblFakturant = new System.Windows.Forms.Label();
            this.lblProcent = new System.Windows.Forms.Label();
            this.lblManipulativniTrosoci = new System.Windows.Forms.Label();
            this.grpBoxListView = new System.Windows.Forms.GroupBox();
            this.pnlAllFakturi = new System.Windows.Forms.Panel();
            this.pnlAddCtrl = new System.Windows.Forms.Panel();
            this.pnlAddAllLica = new System.Windows.Forms.Panel();
            this.pnlAddAllPlacanja = new System.Windows.Forms.Panel();
            this.lblDeponentnaBanka = new System.Windows.Forms.Label();
            this.lblZiroSmetka = new System.Windows.Forms.Label();
            this.txtZiroSmetkaID = new txtControl();
            this.lblZiroSmetkaFix = new System.Windows.Forms.Label();
            this.btnIzlez = new System.Windows.Forms.Button();
            this.pnlIzlezButton = new System.Windows.Forms.Panel();
            this.pnlAddAllValuti = new System.Windows.Forms.Panel();
            this.m_grpFaktura.SuspendLayout();
            this.pnlListViewButton.SuspendLayout();
            this.m_grpHeaderFaktura.SuspendLayout();
            this.m_grpFooterFaktura.SuspendLayout();
            this.pnlIzlezButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_grpFaktura
            // 
            this.m_grpFaktura.Controls.Add(this.pnlListViewButton);
            this.m_grpFaktura.Controls.Add(this.dropBtnFaktura);
            this.m_grpFaktura.Controls.Add(this.lblPressInsert);
            this.m_grpFaktura.Controls.Add(this.m_grpHeaderFaktura);
            this.m_grpFaktura.Controls.Add(this.lblNalog);
            this.m_grpFaktura.Controls.Add(this.lblNalogIme);
            this.m_grpFaktura.Controls.Add(this.txtBrojFaktura);
            this.m_grpFaktura.Controls.Add(this.lblBrojNaFaktura);
            this.m_grpFaktura.Controls.Add(this.m_lstStavki);
            this.m_grpFaktura.Controls.Add(this.m_grpFooterFaktura);
            this.m_grpFaktura.Controls.Add(this.grpBoxListView);
            this.m_grpFaktura.Enabled = false;
            this.m_grpFaktura.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.m_grpFaktura.Location = new System.Drawing.Point(2, 2);
            this.m_grpFaktura.Name = "m_grpFaktura";
            this.m_grpFaktura.Size = new System.Drawing.Size(892, 570);
            this.m_grpFaktura.TabIndex = 0;
            this.m_grpFaktura.TabStop = false;
            this.m_grpFaktura.Text = "Излезна фактура";
            // 
            // pnlListViewButton
            // 
            this.pnlListViewButton.BackColor = System.Drawing.SystemColors.Control;
            this.pnlListViewButton.Controls.Add(this.btnEscapeLstView);
            this.pnlListViewButton.Controls.Add(this.btnNadolu);
            this.pnlListViewButton.Controls.Add(this.btnNagore);
            this.pnlListViewButton.Controls.Add(this.btnIzbrisiStavka);
            this.pnlListViewButton.Controls.Add(this.btnPromeniStavka);
            this.pnlListViewButton.Controls.Add(this.btnNovaStavka);
            this.pnlListViewButton.Enabled = false;
            this.pnlListViewButton.Location = new System.Drawing.Point(505, 314);
            this.pnlListViewButton.Name = "pnlListViewButton";
            this.pnlListViewButton.Size = new System.Drawing.Size(378, 24);
            this.pnlListViewButton.TabIndex = 10;
            // 
            // btnEscapeLstView
            // 
            this.btnEscapeLstView.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnEscapeLstView.Image = global::evveVio.IzlezniFakturi.Properties.Resources.oX_strelka_isklucci1;
            this.btnEscapeLstView.Location = new System.Drawing.Point(341, 0);
            this.btnEscapeLstView.Name = "btnEscapeLstView";
            this.btnEscapeLstView.Size = new System.Drawing.Size(36, 24);
            this.btnEscapeLstView.TabIndex = 3;
            this.btnEscapeLstView.TabStop = false;
            this.btnEscapeLstView.UseVisualStyleBackColor = true;
            this.btnEscapeLstView.Click += new System.EventHandler(this.btnEscapeLstView_Click);
            // 
            // btnNadolu
            // 
            this.btnNadolu.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNadolu.Image = global::evveVio.IzlezniFakturi.Properties.Resources.oX_strelka_nadolu1;
            this.btnNadolu.Location = new System.Drawing.Point(299, 0);
            this.btnNadolu.Name = "btnNadolu";
            this.btnNadolu.Size = new System.Drawing.Size(36, 24);
            this.btnNadolu.TabIndex = 1;
            this.btnNadolu.TabStop = false;
            this.btnNadolu.UseVisualStyleBackColor = true;
            this.btnNadolu.Click += new System.EventHandler(this.btnNadolu_Click);
            // 
            // btnNagore
            // 
            this.btnNagore.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNagore.Image = global::evveVio.IzlezniFakturi.Properties.Resources.oX_strelka_nagore1;
            this.btnNagore.Location = new System.Drawing.Point(258, 0);
            this.btnNagore.Name = "btnNagore";
            this.btnNagore.Size = new System.Drawing.Size(36, 24);
            this.btnNagore.TabIndex = 0;
            this.btnNagore.TabStop = false;
            this.btnNagore.UseVisualStyleBackColor = true;
            this.btnNagore.Click += new System.EventHandler(this.btnNagore_Click);
            // 
            // btnIzbrisiStavka
            // 
            this.btnIzbrisiStavka.Location = new System.Drawing.Point(172, 0);
            this.btnIzbrisiStavka.Name = "btnIzbrisiStavka";
            this.btnIzbrisiStavka.Size = new System.Drawing.Size(80, 24);
            this.btnIzbrisiStavka.TabIndex = 2;
            this.btnIzbrisiStavka.TabStop = false;
            this.btnIzbrisiStavka.Text = "Избриши";
            this.btnIzbrisiStavka.UseVisualStyleBackColor = true;
            this.btnIzbrisiStavka.Click += new System.EventHandler(this.btnIzbrisiStavka_Click);
            // 
            // btnPromeniStavka
            // 
            this.btnPromeniStavka.Location = new System.Drawing.Point(86, 0);
            this.btnPromeniStavka.Name = "btnPromeniStavka";
            this.btnPromeniStavka.Size = new System.Drawing.Size(80, 24);
            this.btnPromeniStavka.TabIndex = 1;
            this.btnPromeniStavka.TabStop = false;
            this.btnPromeniStavka.Text = "Промени";
            this.btnPromeniStavka.UseVisualStyleBackColor = true;
            this.btnPromeniStavka.Click += new System.EventHandler(this.btnPromeniStavka_Click);
            // 
            // btnNovaStavka
            // 
            this.btnNovaStavka.Location = new System.Drawing.Point(0, 0);
            this.btnNovaStavka.Name = "btnNovaStavka";
            this.btnNovaStavka.Size = new System.Drawing.Size(80, 24);
            this.btnNovaStavka.TabIndex = 0;
            this.btnNovaStavka.TabStop = false;
            this.btnNovaStavka.Text = "Нова";
            this.btnNovaStavka.UseVisualStyleBackColor = true;
            this.btnNovaStavka.Click += new System.EventHandler(this.btnNovaStavka_Click);
            // 
            // dropBtnFaktura
            // 
            this.dropBtnFaktura.Image = ((System.Drawing.Image)(resources.GetObject("dropBtnFaktura.Image")));
            this.dropBtnFaktura.ImageIndex = 0;
            this.dropBtnFaktura.ImageList = this.imageListIcons;
            this.dropBtnFaktura.ImageSize = new System.Drawing.Size(16, 16);
            this.dropBtnFaktura.Location = new System.Drawing.Point(331, 15);
            this.dropBtnFaktura.Name = "dropBtnFaktura";
            this.dropBtnFaktura.Size = new System.Drawing.Size(36, 23);
            this.dropBtnFaktura.TabIndex = 9;
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, "Search 16x16x256.ico");
            this.imageListIcons.Images.SetKeyName(1, "Search 16x16x256.ico");
            // 
            // lblPressInsert
            // 
            this.lblPressInsert.BackColor = System.Drawing.Color.Yellow;
            this.lblPressInsert.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPressInsert.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblPressInsert.Location = new System.Drawing.Point(7, 131);
            this.lblPressInsert.Name = "lblPressInsert";
            this.lblPressInsert.Size = new System.Drawing.Size(876, 15);
            this.lblPressInsert.TabIndex = 8;
            this.lblPressInsert.Text = "Притисни на <Insert> за нова ставка!";
            this.lblPressInsert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPressInsert.Visible = false;
            // 
            // m_grpHeaderFaktura
            // 
            this.m_grpHeaderFaktura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(210)))));
            this.m_grpHeaderFaktura.Controls.Add(this.dropBtnPosrednik);
            this.m_grpHeaderFaktura.Controls.Add(this.dropBtnKomitent);
            this.m_grpHeaderFaktura.Controls.Add(this.txtIspratnicaBroj);
            this.m_grpHeaderFaktura.Controls.Add(this.lblIspratnicaBroj);
            this.m_grpHeaderFaktura.Controls.Add(this.txtDatumNaDDO);
            this.m_grpHeaderFaktura.Controls.Add(this.txtDatum);
            this.m_grpHeaderFaktura.Controls.Add(this.lblPosrednik);
            this.m_grpHeaderFaktura.Controls.Add(this.lblPosrednikOpis);
            this.m_grpHeaderFaktura.Controls.Add(this.txtPosrednik);
            this.m_grpHeaderFaktura.Controls.Add(this.lblFirmaIme);
            this.m_grpHeaderFaktura.Controls.Add(this.txtFirmaSifra);
            this.m_grpHeaderFaktura.Controls.Add(this.lblKupuvac);
            this.m_grpHeaderFaktura.Controls.Add(this.lblDatum);
            this.m_grpHeaderFaktura.Controls.Add(this.lblDatumNaDDO);
            this.m_grpHeaderFaktura.Enabled = false;
            this.m_grpHeaderFaktura.Location = new System.Drawing.Point(5, 40);
            this.m_grpHeaderFaktura.Name = "m_grpHeaderFaktura";
            this.m_grpHeaderFaktura.Size = new System.Drawing.Size(880, 65);
            this.m_grpHeaderFaktura.TabIndex = 3;
            this.m_grpHeaderFaktura.TabStop = false;
            // 
            // dropBtnPosrednik
            // 
            this.dropBtnPosrednik.Image = ((System.Drawing.Image)(resources.GetObject("dropBtnPosrednik.Image")));
            this.dropBtnPosrednik.ImageIndex = 0;
            this.dropBtnPosrednik.ImageList = this.imageListIcons;
            this.dropBtnPosrednik.ImageSize = new System.Drawing.Size(16, 16);
            this.dropBtnPosrednik.Location = new System.Drawing.Point(163, 35);
            this.dropBtnPosrednik.Name = "dropBtnPosrednik";
            this.dropBtnPosrednik.Size = new System.Drawing.Size(36, 23);
            this.dropBtnPosrednik.TabIndex = 23;
            // 
            // dropBtnKomitent
            // 
            this.dropBtnKomitent.Image = ((System.Drawing.Image)(resources.GetObject("dropBtnKomitent.Image")));
            this.dropBtnKomitent.ImageIndex = 0;
            this.dropBtnKomitent.ImageList = this.imageListIcons;
            this.dropBtnKomitent.ImageSize = new System.Drawing.Size(16, 16);
            this.dropBtnKomitent.Location = new System.Drawing.Point(163, 11);
            this.dropBtnKomitent.Name = "dropBtnKomitent";
            this.dropBtnKomitent.Size = new System.Drawing.Size(36, 23);
            this.dropBtnKomitent.TabIndex = 22;
            // 
            // txtIspratnicaBroj
            // 
            this.txtIspratnicaBroj.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtIspratnicaBroj.Location = new System.Drawing.Point(641, 12);
            this.txtIspratnicaBroj.MaxLength = 15;
            this.txtIspratnicaBroj.Name = "txtIspratnicaBroj";
            this.txtIspratnicaBroj.Size = new System.Drawing.Size(63, 23);
            this.txtIspratnicaBroj.TabIndex = 16;
            this.txtIspratnicaBroj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIspratnicaBroj_KeyPress);
            // 
            // lblIspratnicaBroj
            // 
            this.lblIspratnicaBroj.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblIspratnicaBroj.Location = new System.Drawing.Point(492, 11);
            this.lblIspratnicaBroj.Name = "lblIspratnicaBroj";
            this.lblIspratnicaBroj.Size = new System.Drawing.Size(149, 23);
            this.lblIspratnicaBroj.TabIndex = 21;
            this.lblIspratnicaBroj.Text = "Испратница број:";
            this.lblIspratnicaBroj.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDatumNaDDO
            // 
            this.txtDatumNaDDO.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDatumNaDDO.Location = new System.Drawing.Point(778, 36);
            this.txtDatumNaDDO.Mask = "00/00/0000";
            this.txtDatumNaDDO.Name = "txtDatumNaDDO";
            this.txtDatumNaDDO.Size = new System.Drawing.Size(96, 22);
            this.txtDatumNaDDO.TabIndex = 19;
            this.txtDatumNaDDO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDatumNaDDO.ValidatingType = typeof(System.DateTime);
            this.txtDatumNaDDO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDatumNaDDO_KeyPress);
            // 
            // txtDatum
            // 
            this.txtDatum.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDatum.Location = new System.Drawing.Point(778, 12);
            this.txtDatum.Mask = "00/00/0000";
            this.txtDatum.Name = "txtDatum";
            this.txtDatum.Size = new System.Drawing.Size(96, 22);
            this.txtDatum.TabIndex = 18;
            this.txtDatum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDatum.ValidatingType = typeof(System.DateTime);
            this.txtDatum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDatum_KeyPress);
            // 
            // lblPosrednik
            // 
            this.lblPosrednik.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPosrednik.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPosrednik.Location = new System.Drawing.Point(201, 35);
            this.lblPosrednik.Name = "lblPosrednik";
            this.lblPosrednik.Size = new System.Drawing.Size(290, 23);
            this.lblPosrednik.TabIndex = 17;
            this.lblPosrednik.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPosrednikOpis
            // 
            this.lblPosrednikOpis.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblPosrednikOpis.Location = new System.Drawing.Point(4, 35);
            this.lblPosrednikOpis.Name = "lblPosrednikOpis";
            this.lblPosrednikOpis.Size = new System.Drawing.Size(100, 23);
            this.lblPosrednikOpis.TabIndex = 16;
            this.lblPosrednikOpis.Text = "Посредник:";
            this.lblPosrednikOpis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPosrednik
            // 
            this.txtPosrednik.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPosrednik.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtPosrednik.Location = new System.Drawing.Point(105, 35);
            this.txtPosrednik.MaxLength = 5;
            this.txtPosrednik.Name = "txtPosrednik";
            this.txtPosrednik.Size = new System.Drawing.Size(56, 23);
            this.txtPosrednik.TabIndex = 11;
            // 
            // lblFirmaIme
            // 
            this.lblFirmaIme.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFirmaIme.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFirmaIme.Location = new System.Drawing.Point(201, 11);
            this.lblFirmaIme.Name = "lblFirmaIme";
            this.lblFirmaIme.Size = new System.Drawing.Size(290, 23);
            this.lblFirmaIme.TabIndex = 14;
            this.lblFirmaIme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFirmaSifra
            // 
            this.txtFirmaSifra.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFirmaSifra.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtFirmaSifra.Location = new System.Drawing.Point(105, 11);
            this.txtFirmaSifra.MaxLength = 5;
            this.txtFirmaSifra.Name = "txtFirmaSifra";
            this.txtFirmaSifra.Size = new System.Drawing.Size(56, 23);
            this.txtFirmaSifra.TabIndex = 10;
            this.txtFirmaSifra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirmaSifra_KeyPress);
            this.txtFirmaSifra.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFirmaSifra_KeyDown);
            // 
            // lblKupuvac
            // 
            this.lblKupuvac.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblKupuvac.Location = new System.Drawing.Point(4, 11);
            this.lblKupuvac.Name = "lblKupuvac";
            this.lblKupuvac.Size = new System.Drawing.Size(100, 23);
            this.lblKupuvac.TabIndex = 12;
            this.lblKupuvac.Text = "Купувач:";
            this.lblKupuvac.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDatum
            // 
            this.lblDatum.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblDatum.Location = new System.Drawing.Point(704, 11);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Size = new System.Drawing.Size(66, 23);
            this.lblDatum.TabIndex = 0;
            this.lblDatum.Text = "Датум:";
            this.lblDatum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDatumNaDDO
            // 
            this.lblDatumNaDDO.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblDatumNaDDO.Location = new System.Drawing.Point(649, 35);
            this.lblDatumNaDDO.Name = "lblDatumNaDDO";
            this.lblDatumNaDDO.Size = new System.Drawing.Size(123, 23);
            this.lblDatumNaDDO.TabIndex = 0;
            this.lblDatumNaDDO.Text = "Датум на ДДО:";
            this.lblDatumNaDDO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNalog
            // 
            this.lblNalog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNalog.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNalog.Location = new System.Drawing.Point(493, 15);
            this.lblNalog.Name = "lblNalog";
            this.lblNalog.Size = new System.Drawing.Size(88, 23);
            this.lblNalog.TabIndex = 0;
            this.lblNalog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNalogIme
            // 
            this.lblNalogIme.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblNalogIme.Location = new System.Drawing.Point(370, 15);
            this.lblNalogIme.Name = "lblNalogIme";
            this.lblNalogIme.Size = new System.Drawing.Size(120, 23);
            this.lblNalogIme.TabIndex = 0;
            this.lblNalogIme.Text = "Налог:";
            this.lblNalogIme.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBrojFaktura
            // 
            this.txtBrojFaktura.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtBrojFaktura.Location = new System.Drawing.Point(170, 15);
            this.txtBrojFaktura.MaxLength = 15;
            this.txtBrojFaktura.Name = "txtBrojFaktura";
            this.txtBrojFaktura.Size = new System.Drawing.Size(160, 23);
            this.txtBrojFaktura.TabIndex = 7;
            this.txtBrojFaktura.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBrojFaktura_KeyPress);
            this.txtBrojFaktura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBrojFaktura_KeyDown);
            // 
            // lblBrojNaFaktura
            // 
            this.lblBrojNaFaktura.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblBrojNaFaktura.Location = new System.Drawing.Point(5, 15);
            this.lblBrojNaFaktura.Name = "lblBrojNaFaktura";
            this.lblBrojNaFaktura.Size = new System.Drawing.Size(165, 23);
            this.lblBrojNaFaktura.TabIndex = 0;
            this.lblBrojNaFaktura.Text = "Број на фактура:";
            this.lblBrojNaFaktura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lstStavki
            // 
            this.m_lstStavki.BackColor = System.Drawing.Color.Yellow;
            this.m_lstStavki.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRedenBroj,
            this.colSifra,
            this.colProizvodIme,
            this.colEdmerka,
            this.colTarifa,
            this.colRabat,
            this.colKolicina,
            this.colCena});
            this.m_lstStavki.Enabled = false;
            this.m_lstStavki.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.m_lstStavki.FullRowSelect = true;
            this.m_lstStavki.GridLines = true;
            this.m_lstStavki.Location = new System.Drawing.Point(5, 108);
            this.m_lstStavki.MultiSelect = false;
            this.m_lstStavki.Name = "m_lstStavki";
            this.m_lstStavki.Size = new System.Drawing.Size(880, 204);
            this.m_lstStavki.TabIndex = 0;
            this.m_lstStavki.UseCompatibleStateImageBehavior = false;
            this.m_lstStavki.View = System.Windows.Forms.View.Details;
            this.m_lstStavki.DoubleClick += new System.EventHandler(this.m_lstStavki_DoubleClick);
            this.m_lstStavki.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lstStavki_KeyDown);
            this.m_lstStavki.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_lstStavki_KeyPress);
            // 
            // colRedenBroj
            // 
            this.colRedenBroj.Text = "РБ";
            this.colRedenBroj.Width = 40;
            // 
            // colSifra
            // 
            this.colSifra.Text = "Шифра";
            this.colSifra.Width = 100;
            // 
            // colProizvodIme
            // 
            this.colProizvodIme.Text = "Име на производот";
            this.colProizvodIme.Width = 300;
            // 
            // colEdmerka
            // 
            this.colEdmerka.Text = "ЕМ";
            this.colEdmerka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colEdmerka.Width = 40;
            // 
            // colTarifa
            // 
            this.colTarifa.Text = "Тарифа";
            this.colTarifa.Width = 100;
            // 
            // colRabat
            // 
            this.colRabat.Text = "Рабат";
            this.colRabat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colRabat.Width = 70;
            // 
            // colKolicina
            // 
            this.colKolicina.Text = "Количина";
            this.colKolicina.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colKolicina.Width = 100;
            // 
            // colCena
            // 
            this.colCena.Text = "Цена";
            this.colCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colCena.Width = 100;
            // 
            // m_grpFooterFaktura
            // 
            this.m_grpFooterFaktura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(210)))));
            this.m_grpFooterFaktura.Controls.Add(this.lblValuta);
            this.m_grpFooterFaktura.Controls.Add(this.txtValuta);
            this.m_grpFooterFaktura.Controls.Add(this.dropBtnValuti);
            this.m_grpFooterFaktura.Controls.Add(this.lblKurs);
            this.m_grpFooterFaktura.Controls.Add(this.txtKurs);
            this.m_grpFooterFaktura.Controls.Add(this.dropBtnLice);
            this.m_grpFooterFaktura.Controls.Add(this.dropBtnPlacanje);
            this.m_grpFooterFaktura.Controls.Add(this.lblDDVFix);
            this.m_grpFooterFaktura.Controls.Add(this.lblDDV);
            this.m_grpFooterFaktura.Controls.Add(this.txtDirektor);
            this.m_grpFooterFaktura.Controls.Add(this.txtStokataJaPrimil);
            this.m_grpFooterFaktura.Controls.Add(this.txtFakturantSifra);
            this.m_grpFooterFaktura.Controls.Add(this.txtKomentar);
            this.m_grpFooterFaktura.Controls.Add(this.txtManipulativniTrosoci);
            this.m_grpFooterFaktura.Controls.Add(this.txtTransport);
            this.m_grpFooterFaktura.Controls.Add(this.txtRabat);
            this.m_grpFooterFaktura.Controls.Add(this.txtBezkamatenRok);
            this.m_grpFooterFaktura.Controls.Add(this.txtNacinNaPlacanje);
            this.m_grpFooterFaktura.Controls.Add(this.lblBezkamatenRok);
            this.m_grpFooterFaktura.Controls.Add(this.lblRabat);
            this.m_grpFooterFaktura.Controls.Add(this.lblTransport);
            this.m_grpFooterFaktura.Controls.Add(this.lblVkupnoKomentar);
            this.m_grpFooterFaktura.Controls.Add(this.lblVkupno);
            this.m_grpFooterFaktura.Controls.Add(this.lblZaPlacanjeFix);
            this.m_grpFooterFaktura.Controls.Add(this.lblZaPlacanje);
            this.m_grpFooterFaktura.Controls.Add(this.lblKomentar);
            this.m_grpFooterFaktura.Controls.Add(this.lblFakturiralFix);
            this.m_grpFooterFaktura.Controls.Add(this.lblNacinNaPlacanje);
            this.m_grpFooterFaktura.Controls.Add(this.lblNacinNaPlacanjeIme);
            this.m_grpFooterFaktura.Controls.Add(this.lblStokataJaPrimilFix);
            this.m_grpFooterFaktura.Controls.Add(this.lblDirektor);
            this.m_grpFooterFaktura.Controls.Add(this.lblFakturant);
            this.m_grpFooterFaktura.Controls.Add(this.lblProcent);
            this.m_grpFooterFaktura.Controls.Add(this.lblManipulativniTrosoci);
            this.m_grpFooterFaktura.Controls.Add(this.lblZiroSmetkaFix);
            this.m_grpFooterFaktura.Controls.Add(this.txtZiroSmetkaID);
            this.m_grpFooterFaktura.Controls.Add(this.lblZiroSmetka);
            this.m_grpFooterFaktura.Controls.Add(this.lblDeponentnaBanka);
            this.m_grpFooterFaktura.Enabled = false;
            this.m_grpFooterFaktura.Location = new System.Drawing.Point(5, 346);
            this.m_grpFooterFaktura.Name = "m_grpFooterFaktura";
            this.m_grpFooterFaktura.Size = new System.Drawing.Size(880, 219);
            this.m_grpFooterFaktura.TabIndex = 3;
            this.m_grpFooterFaktura.TabStop = false;
            // 
            // lblValuta
            // 
            this.lblValuta.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblValuta.Location = new System.Drawing.Point(485, 14);
            this.lblValuta.Name = "lblValuta";
            this.lblValuta.Size = new System.Drawing.Size(97, 23);
            this.lblValuta.TabIndex = 49;
            this.lblValuta.Text = "Валута:";
            this.lblValuta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtValuta
            // 
            this.txtValuta.BackColor = System.Drawing.SystemColors.Window;
            this.txtValuta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtValuta.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtValuta.Location = new System.Drawing.Point(582, 14);
            this.txtValuta.MaxLength = 3;
            this.txtValuta.Name = "txtValuta";
            this.txtValuta.Size = new System.Drawing.Size(56, 23);
            this.txtValuta.TabIndex = 16;
            this.txtValuta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValuta_KeyPress);
            // 
            // dropBtnValuti
            // 
            this.dropBtnValuti.Image = ((System.Drawing.Image)(resources.GetObject("dropBtnValuti.Image")));
            this.dropBtnValuti.ImageIndex = 0;
            this.dropBtnValuti.ImageList = this.imageListIcons;
            this.dropBtnValuti.ImageSize = new System.Drawing.Size(16, 16);
            this.dropBtnValuti.Location = new System.Drawing.Point(640, 14);
            this.dropBtnValuti.Name = "dropBtnValuti";
            this.dropBtnValuti.Size = new System.Drawing.Size(36, 23);
            this.dropBtnValuti.TabIndex = 53;
            // 
            // lblKurs
            // 
            this.lblKurs.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblKurs.Location = new System.Drawing.Point(680, 14);
            this.lblKurs.Name = "lblKurs";
            this.lblKurs.Size = new System.Drawing.Size(90, 23);
            this.lblKurs.TabIndex = 52;
            this.lblKurs.Text = "Курс:";
            this.lblKurs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKurs
            // 
            this.txtKurs.AllowNegative = false;
            this.txtKurs.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtKurs.Location = new System.Drawing.Point(773, 14);
            this.txtKurs.MaxLength = 8;
            this.txtKurs.Name = "txtKurs";
            this.txtKurs.NumericPrecision = 8;
            this.txtKurs.NumericScaleOnFocus = 4;
            this.txtKurs.NumericScaleOnLostFocus = 4;
            this.txtKurs.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtKurs.Size = new System.Drawing.Size(100, 23);
            this.txtKurs.TabIndex = 17;
            this.txtKurs.Text = "0.0000";
            this.txtKurs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtKurs.ZeroIsValid = true;
            this.txtKurs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKurs_KeyPress);
            // 
            // dropBtnLice
            // 
            this.dropBtnLice.Image = ((System.Drawing.Image)(resources.GetObject("dropBtnLice.Image")));
            this.dropBtnLice.ImageIndex = 0;
            this.dropBtnLice.ImageList = this.imageListIcons;
            this.dropBtnLice.ImageSize = new System.Drawing.Size(16, 16);
            this.dropBtnLice.Location = new System.Drawing.Point(41, 136);
            this.dropBtnLice.Name = "dropBtnLice";
            this.dropBtnLice.Size = new System.Drawing.Size(36, 23);
            this.dropBtnLice.TabIndex = 41;
            // 
            // dropBtnPlacanje
            // 
            this.dropBtnPlacanje.Image = ((System.Drawing.Image)(resources.GetObject("dropBtnPlacanje.Image")));
            this.dropBtnPlacanje.ImageIndex = 0;
            this.dropBtnPlacanje.ImageList = this.imageListIcons;
            this.dropBtnPlacanje.ImageSize = new System.Drawing.Size(16, 16);
            this.dropBtnPlacanje.Location = new System.Drawing.Point(247, 14);
            this.dropBtnPlacanje.Name = "dropBtnPlacanje";
            this.dropBtnPlacanje.Size = new System.Drawing.Size(36, 23);
            this.dropBtnPlacanje.TabIndex = 40;
            // 
            // lblDDVFix
            // 
            this.lblDDVFix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblDDVFix.Location = new System.Drawing.Point(515, 38);
            this.lblDDVFix.Name = "lblDDVFix";
            this.lblDDVFix.Size = new System.Drawing.Size(165, 23);
            this.lblDDVFix.TabIndex = 38;
            this.lblDDVFix.Text = "ДДВ:";
            this.lblDDVFix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDDV
            // 
            this.lblDDV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDDV.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDDV.Location = new System.Drawing.Point(689, 38);
            this.lblDDV.Name = "lblDDV";
            this.lblDDV.Size = new System.Drawing.Size(144, 23);
            this.lblDDV.TabIndex = 37;
            this.lblDDV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDirektor
            // 
            this.txtDirektor.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDirektor.Location = new System.Drawing.Point(654, 136);
            this.txtDirektor.MaxLength = 30;
            this.txtDirektor.Name = "txtDirektor";
            this.txtDirektor.Size = new System.Drawing.Size(220, 23);
            this.txtDirektor.TabIndex = 23;
            this.txtDirektor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDirektor_KeyPress);
            // 
            // txtStokataJaPrimil
            // 
            this.txtStokataJaPrimil.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtStokataJaPrimil.Location = new System.Drawing.Point(342, 136);
            this.txtStokataJaPrimil.MaxLength = 30;
            this.txtStokataJaPrimil.Name = "txtStokataJaPrimil";
            this.txtStokataJaPrimil.Size = new System.Drawing.Size(232, 23);
            this.txtStokataJaPrimil.TabIndex = 22;
            this.txtStokataJaPrimil.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStokataJaPrimil_KeyPress);
            // 
            // txtFakturantSifra
            // 
            this.txtFakturantSifra.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFakturantSifra.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtFakturantSifra.Location = new System.Drawing.Point(7, 136);
            this.txtFakturantSifra.MaxLength = 2;
            this.txtFakturantSifra.Name = "txtFakturantSifra";
            this.txtFakturantSifra.Size = new System.Drawing.Size(32, 23);
            this.txtFakturantSifra.TabIndex = 21;
            this.txtFakturantSifra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFakturantSifra_KeyPress);
            this.txtFakturantSifra.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFakturantSifra_KeyDown);
            // 
            // txtKomentar
            // 
            this.txtKomentar.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtKomentar.Location = new System.Drawing.Point(213, 111);
            this.txtKomentar.MaxLength = 256;
            this.txtKomentar.Name = "txtKomentar";
            this.txtKomentar.Size = new System.Drawing.Size(620, 23);
            this.txtKomentar.TabIndex = 20;
            this.txtKomentar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKomentar_KeyPress);
            // 
            // txtManipulativniTrosoci
            // 
            this.txtManipulativniTrosoci.AllowNegative = true;
            this.txtManipulativniTrosoci.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtManipulativniTrosoci.Location = new System.Drawing.Point(213, 86);
            this.txtManipulativniTrosoci.MaxLength = 17;
            this.txtManipulativniTrosoci.Name = "txtManipulativniTrosoci";
            this.txtManipulativniTrosoci.NumericPrecision = 14;
            this.txtManipulativniTrosoci.NumericScaleOnFocus = 2;
            this.txtManipulativniTrosoci.NumericScaleOnLostFocus = 2;
            this.txtManipulativniTrosoci.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtManipulativniTrosoci.Size = new System.Drawing.Size(144, 23);
            this.txtManipulativniTrosoci.TabIndex = 19;
            this.txtManipulativniTrosoci.Text = "0.00";
            this.txtManipulativniTrosoci.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtManipulativniTrosoci.ZeroIsValid = true;
            this.txtManipulativniTrosoci.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtManipulativniTrosoci_KeyPress);
            // 
            // txtTransport
            // 
            this.txtTransport.AllowNegative = true;
            this.txtTransport.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtTransport.Location = new System.Drawing.Point(213, 62);
            this.txtTransport.MaxLength = 15;
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.NumericPrecision = 13;
            this.txtTransport.NumericScaleOnFocus = 2;
            this.txtTransport.NumericScaleOnLostFocus = 2;
            this.txtTransport.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtTransport.Size = new System.Drawing.Size(144, 23);
            this.txtTransport.TabIndex = 18;
            this.txtTransport.Text = "0.00";
            this.txtTransport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTransport.ZeroIsValid = true;
            this.txtTransport.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTransport_KeyPress);
            // 
            // txtRabat
            // 
            this.txtRabat.AllowNegative = false;
            this.txtRabat.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtRabat.Location = new System.Drawing.Point(423, 38);
            this.txtRabat.MaxLength = 6;
            this.txtRabat.Name = "txtRabat";
            this.txtRabat.NumericPrecision = 4;
            this.txtRabat.NumericScaleOnFocus = 2;
            this.txtRabat.NumericScaleOnLostFocus = 2;
            this.txtRabat.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRabat.Size = new System.Drawing.Size(56, 23);
            this.txtRabat.TabIndex = 15;
            this.txtRabat.Text = "0.00";
            this.txtRabat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRabat.ZeroIsValid = true;
            this.txtRabat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRabat_KeyPress);
            // 
            // txtBezkamatenRok
            // 
            this.txtBezkamatenRok.AllowNegative = false;
            this.txtBezkamatenRok.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtBezkamatenRok.Location = new System.Drawing.Point(213, 38);
            this.txtBezkamatenRok.MaxLength = 2;
            this.txtBezkamatenRok.Name = "txtBezkamatenRok";
            this.txtBezkamatenRok.NumericPrecision = 2;
            this.txtBezkamatenRok.NumericScaleOnFocus = 0;
            this.txtBezkamatenRok.NumericScaleOnLostFocus = 0;
            this.txtBezkamatenRok.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtBezkamatenRok.Size = new System.Drawing.Size(56, 23);
            this.txtBezkamatenRok.TabIndex = 14;
            this.txtBezkamatenRok.Text = "0";
            this.txtBezkamatenRok.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBezkamatenRok.ZeroIsValid = true;
            this.txtBezkamatenRok.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBezkamatenRok_KeyPress);
            // 
            // txtNacinNaPlacanje
            // 
            this.txtNacinNaPlacanje.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNacinNaPlacanje.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtNacinNaPlacanje.Location = new System.Drawing.Point(213, 14);
            this.txtNacinNaPlacanje.MaxLength = 2;
            this.txtNacinNaPlacanje.Name = "txtNacinNaPlacanje";
            this.txtNacinNaPlacanje.Size = new System.Drawing.Size(32, 23);
            this.txtNacinNaPlacanje.TabIndex = 12;
            this.txtNacinNaPlacanje.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNacinNaPlacanje_KeyPress);
            // 
            // lblBezkamatenRok
            // 
            this.lblBezkamatenRok.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblBezkamatenRok.Location = new System.Drawing.Point(3, 38);
            this.lblBezkamatenRok.Name = "lblBezkamatenRok";
            this.lblBezkamatenRok.Size = new System.Drawing.Size(210, 23);
            this.lblBezkamatenRok.TabIndex = 0;
            this.lblBezkamatenRok.Text = "Безкаматен рок:";
            this.lblBezkamatenRok.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRabat
            // 
            this.lblRabat.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblRabat.Location = new System.Drawing.Point(275, 38);
            this.lblRabat.Name = "lblRabat";
            this.lblRabat.Size = new System.Drawing.Size(148, 23);
            this.lblRabat.TabIndex = 0;
            this.lblRabat.Text = "Рабат:";
            this.lblRabat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTransport
            // 
            this.lblTransport.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTransport.Location = new System.Drawing.Point(3, 62);
            this.lblTransport.Name = "lblTransport";
            this.lblTransport.Size = new System.Drawing.Size(210, 23);
            this.lblTransport.TabIndex = 0;
            this.lblTransport.Text = "Транспорт:";
            this.lblTransport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVkupnoKomentar
            // 
            this.lblVkupnoKomentar.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblVkupnoKomentar.Location = new System.Drawing.Point(515, 62);
            this.lblVkupnoKomentar.Name = "lblVkupnoKomentar";
            this.lblVkupnoKomentar.Size = new System.Drawing.Size(165, 23);
            this.lblVkupnoKomentar.TabIndex = 0;
            this.lblVkupnoKomentar.Text = "Вкупно:";
            this.lblVkupnoKomentar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVkupno
            // 
            this.lblVkupno.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVkupno.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblVkupno.Location = new System.Drawing.Point(689, 62);
            this.lblVkupno.Name = "lblVkupno";
            this.lblVkupno.Size = new System.Drawing.Size(144, 23);
            this.lblVkupno.TabIndex = 0;
            this.lblVkupno.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblZaPlacanjeFix
            // 
            this.lblZaPlacanjeFix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblZaPlacanjeFix.Location = new System.Drawing.Point(515, 86);
            this.lblZaPlacanjeFix.Name = "lblZaPlacanjeFix";
            this.lblZaPlacanjeFix.Size = new System.Drawing.Size(165, 23);
            this.lblZaPlacanjeFix.TabIndex = 0;
            this.lblZaPlacanjeFix.Text = "За плаќање:";
            this.lblZaPlacanjeFix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblZaPlacanje
            // 
            this.lblZaPlacanje.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblZaPlacanje.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblZaPlacanje.Location = new System.Drawing.Point(689, 86);
            this.lblZaPlacanje.Name = "lblZaPlacanje";
            this.lblZaPlacanje.Size = new System.Drawing.Size(144, 23);
            this.lblZaPlacanje.TabIndex = 0;
            this.lblZaPlacanje.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKomentar
            // 
            this.lblKomentar.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblKomentar.Location = new System.Drawing.Point(3, 111);
            this.lblKomentar.Name = "lblKomentar";
            this.lblKomentar.Size = new System.Drawing.Size(210, 23);
            this.lblKomentar.TabIndex = 0;
            this.lblKomentar.Text = "Коментар:";
            this.lblKomentar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFakturiralFix
            // 
            this.lblFakturiralFix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblFakturiralFix.Location = new System.Drawing.Point(85, 160);
            this.lblFakturiralFix.Name = "lblFakturiralFix";
            this.lblFakturiralFix.Size = new System.Drawing.Size(104, 23);
            this.lblFakturiralFix.TabIndex = 0;
            this.lblFakturiralFix.Text = "Фактурирал";
            this.lblFakturiralFix.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblNacinNaPlacanje
            // 
            this.lblNacinNaPlacanje.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblNacinNaPlacanje.Location = new System.Drawing.Point(3, 14);
            this.lblNacinNaPlacanje.Name = "lblNacinNaPlacanje";
            this.lblNacinNaPlacanje.Size = new System.Drawing.Size(210, 23);
            this.lblNacinNaPlacanje.TabIndex = 0;
            this.lblNacinNaPlacanje.Text = "Начин на плаќање:";
            this.lblNacinNaPlacanje.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNacinNaPlacanjeIme
            // 
            this.lblNacinNaPlacanjeIme.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNacinNaPlacanjeIme.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNacinNaPlacanjeIme.Location = new System.Drawing.Point(285, 14);
            this.lblNacinNaPlacanjeIme.Name = "lblNacinNaPlacanjeIme";
            this.lblNacinNaPlacanjeIme.Size = new System.Drawing.Size(194, 23);
            this.lblNacinNaPlacanjeIme.TabIndex = 0;
            this.lblNacinNaPlacanjeIme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStokataJaPrimilFix
            // 
            this.lblStokataJaPrimilFix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblStokataJaPrimilFix.Location = new System.Drawing.Point(356, 160);
            this.lblStokataJaPrimilFix.Name = "lblStokataJaPrimilFix";
            this.lblStokataJaPrimilFix.Size = new System.Drawing.Size(200, 23);
            this.lblStokataJaPrimilFix.TabIndex = 0;
            this.lblStokataJaPrimilFix.Text = "Стоката ја примил";
            this.lblStokataJaPrimilFix.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblDirektor
            // 
            this.lblDirektor.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblDirektor.Location = new System.Drawing.Point(702, 160);
            this.lblDirektor.Name = "lblDirektor";
            this.lblDirektor.Size = new System.Drawing.Size(144, 23);
            this.lblDirektor.TabIndex = 0;
            this.lblDirektor.Text = "Директор";
            this.lblDirektor.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblFakturant
            // 
            this.lblFakturant.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFakturant.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFakturant.Location = new System.Drawing.Point(80, 136);
            this.lblFakturant.Name = "lblFakturant";
            this.lblFakturant.Size = new System.Drawing.Size(192, 23);
            this.lblFakturant.TabIndex = 0;
            this.lblFakturant.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProcent
            // 
            this.lblProcent.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblProcent.Location = new System.Drawing.Point(485, 38);
            this.lblProcent.Name = "lblProcent";
            this.lblProcent.Size = new System.Drawing.Size(24, 23);
            this.lblProcent.TabIndex = 0;
            this.lblProcent.Text = "%";
            this.lblProcent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblManipulativniTrosoci
            // 
            this.lblManipulativniTrosoci.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblManipulativniTrosoci.Location = new System.Drawing.Point(3, 86);
            this.lblManipulativniTrosoci.Name = "lblManipulativniTrosoci";
            this.lblManipulativniTrosoci.Size = new System.Drawing.Size(210, 23);
            this.lblManipulativniTrosoci.TabIndex = 0;
            this.lblManipulativniTrosoci.Text = "Манипулативни трошоци:";
            this.lblManipulativniTrosoci.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpBoxListView
            // 
            this.grpBoxListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(210)))));
            this.grpBoxListView.Location = new System.Drawing.Point(5, 107);
            this.grpBoxListView.Name = "grpBoxListView";
            this.grpBoxListView.Size = new System.Drawing.Size(880, 236);
            this.grpBoxListView.TabIndex = 11;
            this.grpBoxListView.TabStop = false;
            // 
            // pnlAllFakturi
            // 
            this.pnlAllFakturi.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAllFakturi.Location = new System.Drawing.Point(37, 15);
            this.pnlAllFakturi.Name = "pnlAllFakturi";
            this.pnlAllFakturi.Size = new System.Drawing.Size(816, 413);
            this.pnlAllFakturi.TabIndex = 21;
            // 
            // pnlAddCtrl
            // 
            this.pnlAddCtrl.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAddCtrl.Location = new System.Drawing.Point(110, 48);
            this.pnlAddCtrl.Name = "pnlAddCtrl";
            this.pnlAddCtrl.Size = new System.Drawing.Size(320, 378);
            this.pnlAddCtrl.TabIndex = 20;
            // 
            // pnlAddAllLica
            // 
            this.pnlAddAllLica.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAddAllLica.Location = new System.Drawing.Point(213, 353);
            this.pnlAddAllLica.Name = "pnlAddAllLica";
            this.pnlAddAllLica.Size = new System.Drawing.Size(640, 181);
            this.pnlAddAllLica.TabIndex = 11;
            // 
            // pnlAddAllPlacanja
            // 
            this.pnlAddAllPlacanja.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAddAllPlacanja.Location = new System.Drawing.Point(213, 353);
            this.pnlAddAllPlacanja.Name = "pnlAddAllPlacanja";
            this.pnlAddAllPlacanja.Size = new System.Drawing.Size(640, 181);
            this.pnlAddAllPlacanja.TabIndex = 10;
            // 
            // lblDeponentnaBanka
            // 
            this.lblDeponentnaBanka.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDeponentnaBanka.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDeponentnaBanka.Location = new System.Drawing.Point(589, 186);
            this.lblDeponentnaBanka.Name = "lblDeponentnaBanka";
            this.lblDeponentnaBanka.Size = new System.Drawing.Size(259, 23);
            this.lblDeponentnaBanka.TabIndex = 39;
            this.lblDeponentnaBanka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZiroSmetka
            // 
            this.lblZiroSmetka.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblZiroSmetka.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblZiroSmetka.Location = new System.Drawing.Point(240, 186);
            this.lblZiroSmetka.Name = "lblZiroSmetka";
            this.lblZiroSmetka.Size = new System.Drawing.Size(347, 23);
            this.lblZiroSmetka.TabIndex = 36;
            this.lblZiroSmetka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtZiroSmetkaID
            // 
            this.txtZiroSmetkaID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtZiroSmetkaID.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtZiroSmetkaID.Location = new System.Drawing.Point(200, 186);
            this.txtZiroSmetkaID.MaxLength = 2;
            this.txtZiroSmetkaID.Name = "txtZiroSmetkaID";
            this.txtZiroSmetkaID.Size = new System.Drawing.Size(32, 23);
            this.txtZiroSmetkaID.TabIndex = 13;
            this.txtZiroSmetkaID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZiroSmetkaID_KeyPress);
            this.txtZiroSmetkaID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtZiroSmetkaID_KeyDown);
            // 
            // lblZiroSmetkaFix
            // 
            this.lblZiroSmetkaFix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblZiroSmetkaFix.Location = new System.Drawing.Point(16, 186);
            this.lblZiroSmetkaFix.Name = "lblZiroSmetkaFix";
            this.lblZiroSmetkaFix.Size = new System.Drawing.Size(184, 23);
            this.lblZiroSmetkaFix.TabIndex = 23;
            this.lblZiroSmetkaFix.Text = "Жиро сметка:";
            this.lblZiroSmetkaFix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnIzlez
            // 
            this.btnIzlez.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnIzlez.Location = new System.Drawing.Point(8, 0);
            this.btnIzlez.Name = "btnIzlez";
            this.btnIzlez.Size = new System.Drawing.Size(80, 24);
            this.btnIzlez.TabIndex = 1;
            this.btnIzlez.TabStop = false;
            this.btnIzlez.Text = "Излез";
            this.btnIzlez.UseVisualStyleBackColor = true;
            this.btnIzlez.Click += new System.EventHandler(this.btnIzlez_Click);
            // 
            // pnlIzlezButton
            // 
            this.pnlIzlezButton.BackColor = System.Drawing.SystemColors.Control;
            this.pnlIzlezButton.Controls.Add(this.btnIzlez);
            this.pnlIzlezButton.Location = new System.Drawing.Point(800, 576);
            this.pnlIzlezButton.Name = "pnlIzlezButton";
            this.pnlIzlezButton.Size = new System.Drawing.Size(88, 24);
            this.pnlIzlezButton.TabIndex = 2;
            // 
            // pnlAddAllValuti
            // 
            this.pnlAddAllValuti.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAddAllValuti.Location = new System.Drawing.Point(213, 353);
            this.pnlAddAllValuti.Name = "pnlAddAllValuti";
            this.pnlAddAllValuti.Size = new System.Drawing.Size(640, 181);
            this.pnlAddAllValuti.TabIndex = 22;
            // 
            // pnlIzleznaFaktura
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.RowHeader;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(205)))), ((int)(((byte)(180)))));
            this.Controls.Add(this.pnlAddAllValuti);
            this.Controls.Add(this.pnlAddAllLica);
            this.Controls.Add(this.pnlAddAllPlacanja);
            this.Controls.Add(this.pnlAddCtrl);
            this.Controls.Add(this.pnlAllFakturi);
            this.Controls.Add(this.pnlIzlezButton);
            this.Controls.Add(this.m_grpFaktura);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Name = "pnlIzleznaFaktura";
            this.Size = new System.Drawing.Size(903, 606);
            this.m_grpFaktura.ResumeLayout(false);
            this.m_grpFaktura.PerformLayout();
            this.pnlListViewButton.ResumeLayout(false);
            this.m_grpHeaderFaktura.ResumeLayout(false);
            this.m_grpHeaderFaktura.PerformLayout();
            this.m_grpFooterFaktura.ResumeLayout(false);
            this.m_grpFooterFaktura.PerformLayout();
            this.pnlIzlezButton.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
