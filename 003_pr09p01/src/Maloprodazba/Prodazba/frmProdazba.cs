using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Accounting;
using evveVio.Base;
using evveVio.Common;
using ObjectX.Services;
using ObjectX.IServices.MultiLang;

namespace evveVio.Maloprodazba.Prodazba
{
	/// <summary>
	/// Prodazba na malo: proizvodite se biraat od listata so kolicina; Esc od listata go pokazuva vkupniot iznos,
	/// a ctrlVkupnaSuma ja pecati smetkata (fiskalna ili na linijskiot pecatar), pocnuva nova prodazba ili izleguva.
	/// </summary>
	public class frmProdazba : System.Windows.Forms.Form
	{
		#region Controls
		private System.Windows.Forms.Panel pnlProizvodi;
		private ctrlAllProizvodi ctrlAllPro;
		private System.Windows.Forms.Label lblProizvod;
		private System.Windows.Forms.Label lblKolicina;
		private System.Windows.Forms.TextBox txtKolicina;
		private ctrlVkupnaSuma ctrlSuma;
		private System.Windows.Forms.ListView lstViewStavki;
		private System.Windows.Forms.ColumnHeader columnSifra;
		private System.Windows.Forms.ColumnHeader columnProizvod;
		private System.Windows.Forms.ColumnHeader columnKolicina;
		private System.Windows.Forms.ColumnHeader columnCena;
		private System.Windows.Forms.ColumnHeader columnIznos;
		#endregion

		#region Variables
		private string m_FiscalPath = string.Empty;
		private string m_FiscalPrint = string.Empty;
		private bool m_CeniSoDDV = true;
		private CCollProizvod m_collProizvod;
		private CProizvod m_Proizvod;
		private ArrayList m_Stavki = new ArrayList();
		/// <summary>
		/// Fixed en-US format: "." for decimals and "," for thousands whatever the Windows locale,
		/// so 1234.5 with "N" always shows as "1,234.50".
		/// </summary>
		private NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
		#endregion

		public frmProdazba()
		{
			// The "as" cast gives null when no IConfigFunction is registered, and the next line
			// then throws, so the service must be registered before this form is created.
			IConfigFunction cf = oXServices.Services.GetService(typeof(IConfigFunction)) as IConfigFunction;
			m_FiscalPath = cf.GetConfig("FISCPATH").Vrednost;
			m_FiscalPrint = cf.GetConfig("FISCPRINT").Vrednost;
			m_CeniSoDDV = cf.GetConfig("CENISODDV").Vrednost == "D";

			// The fiscal settings must be read before this call, because InitializeComponent
			// passes m_FiscalPath and m_FiscalPrint to the ctrlVkupnaSuma constructor; read later,
			// the control would get empty strings.
			InitializeComponent();

			ctrlSuma.SmetkaORFiscal = cf.GetConfig("FISCAL").Vrednost == "D";
			ctrlSuma.LinePrinterPort = cf.GetConfig("LINEPRINTERPORT").Vrednost;
			ctrlSuma.Blagodarnost = cf.GetConfig("BLAGODARNOST").Vrednost;

			this.Text = Lang.GetString("STR_PRODAZBA");
			lblKolicina.Text = Lang.GetString("Kolicina");
			columnSifra.Text = Lang.GetString("Code");
			columnProizvod.Text = Lang.GetString("Proizvod");
			columnKolicina.Text = Lang.GetString("Kolicina");
			columnCena.Text = Lang.GetString("PrCena");
			columnIznos.Text = Lang.GetString("Iznos");

			m_collProizvod = new CCollProizvod();
			m_collProizvod.Initialize();
			ctrlAllPro.Initialize(m_collProizvod);
			this.ActiveControl = ctrlAllPro;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pnlProizvodi = new System.Windows.Forms.Panel();
			this.ctrlAllPro = new evveVio.Maloprodazba.Prodazba.ctrlAllProizvodi();
			this.lblProizvod = new System.Windows.Forms.Label();
			this.lblKolicina = new System.Windows.Forms.Label();
			this.txtKolicina = new System.Windows.Forms.TextBox();
			this.ctrlSuma = new evveVio.Maloprodazba.Prodazba.ctrlVkupnaSuma(m_FiscalPath, m_FiscalPrint);
			this.lstViewStavki = new System.Windows.Forms.ListView();
			this.columnSifra = new System.Windows.Forms.ColumnHeader();
			this.columnProizvod = new System.Windows.Forms.ColumnHeader();
			this.columnKolicina = new System.Windows.Forms.ColumnHeader();
			this.columnCena = new System.Windows.Forms.ColumnHeader();
			this.columnIznos = new System.Windows.Forms.ColumnHeader();
			this.pnlProizvodi.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlProizvodi
			// 
			this.pnlProizvodi.Controls.Add(this.ctrlAllPro);
			this.pnlProizvodi.Controls.Add(this.lblProizvod);
			this.pnlProizvodi.Controls.Add(this.lblKolicina);
			this.pnlProizvodi.Controls.Add(this.txtKolicina);
			this.pnlProizvodi.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlProizvodi.Name = "pnlProizvodi";
			this.pnlProizvodi.Size = new System.Drawing.Size(884, 290);
			this.pnlProizvodi.TabIndex = 0;
			// 
			// ctrlAllPro
			// 
			this.ctrlAllPro.Location = new System.Drawing.Point(3, 3);
			this.ctrlAllPro.Name = "ctrlAllPro";
			this.ctrlAllPro.Size = new System.Drawing.Size(878, 250);
			this.ctrlAllPro.TabIndex = 0;
			this.ctrlAllPro.SelectOneOffAllProizvodi += new SelectFromAllProizvodiEventHandler(this.ctrlAllPro_SelectOneOffAllProizvodi);
			this.ctrlAllPro.EscapeFromProizvodi += new EscapeFromProizvodiEventHandler(this.ctrlAllPro_EscapeFromProizvodi);
			// 
			// lblProizvod
			// 
			this.lblProizvod.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblProizvod.Location = new System.Drawing.Point(3, 258);
			this.lblProizvod.Name = "lblProizvod";
			this.lblProizvod.Size = new System.Drawing.Size(560, 20);
			this.lblProizvod.TabIndex = 1;
			// 
			// lblKolicina
			// 
			this.lblKolicina.Location = new System.Drawing.Point(600, 260);
			this.lblKolicina.Name = "lblKolicina";
			this.lblKolicina.Size = new System.Drawing.Size(120, 18);
			this.lblKolicina.TabIndex = 2;
			this.lblKolicina.Text = "Количина";
			this.lblKolicina.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtKolicina
			// 
			this.txtKolicina.Enabled = false;
			this.txtKolicina.Location = new System.Drawing.Point(726, 257);
			this.txtKolicina.Name = "txtKolicina";
			this.txtKolicina.Size = new System.Drawing.Size(150, 21);
			this.txtKolicina.TabIndex = 3;
			this.txtKolicina.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtKolicina.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKolicina_KeyDown);
			// 
			// ctrlSuma
			// 
			this.ctrlSuma.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctrlSuma.Name = "ctrlSuma";
			this.ctrlSuma.TabIndex = 1;
			this.ctrlSuma.Visible = false;
			this.ctrlSuma.onCloseVkupenIznos += new CloseVkupenIznosEventHandler(this.ctrlSuma_onCloseVkupenIznos);
			this.ctrlSuma.onExitOrNew += new ExitAppORNewProdazbaEventHandler(this.ctrlSuma_onExitOrNew);
			// 
			// lstViewStavki
			// 
			this.lstViewStavki.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnSifra, this.columnProizvod,
				this.columnKolicina, this.columnCena, this.columnIznos });
			this.lstViewStavki.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstViewStavki.FullRowSelect = true;
			this.lstViewStavki.GridLines = true;
			this.lstViewStavki.Name = "lstViewStavki";
			this.lstViewStavki.TabIndex = 2;
			this.lstViewStavki.TabStop = false;
			this.lstViewStavki.View = System.Windows.Forms.View.Details;
			this.columnSifra.Text = "Шифра";
			this.columnSifra.Width = 110;
			this.columnProizvod.Text = "Производ";
			this.columnProizvod.Width = 380;
			this.columnKolicina.Text = "Количина";
			this.columnKolicina.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnKolicina.Width = 120;
			this.columnCena.Text = "Цена";
			this.columnCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnCena.Width = 120;
			this.columnIznos.Text = "Износ";
			this.columnIznos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnIznos.Width = 130;
			// 
			// frmProdazba
			// 
			this.ClientSize = new System.Drawing.Size(884, 597);
			this.Controls.Add(this.lstViewStavki);
			this.Controls.Add(this.ctrlSuma);
			this.Controls.Add(this.pnlProizvodi);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmProdazba";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.pnlProizvodi.ResumeLayout(false);
			this.pnlProizvodi.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Stavki
		private void ctrlAllPro_SelectOneOffAllProizvodi(object sender, SelectFromAllProizvodiEventArgs arg)
		{
			// The chosen product must be in m_collProizvod; a null result throws on the next line.
			m_Proizvod = m_collProizvod.FindProizvod(arg.Proizvod);
			lblProizvod.Text = m_Proizvod.ProizvodIme + "   " + m_Proizvod.ProdaznaCena.ToString("N", nfi);
			txtKolicina.Enabled = true;
			txtKolicina.Text = "1";
			txtKolicina.Focus();
			txtKolicina.SelectAll();
		}

		private void txtKolicina_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					float kolicina;
					// A comma is turned into a point, so "2,5" parses as 2.5 under the en-US
					// format; 0 and text that does not parse keep the field selected, while any
					// other value, negative included, adds an item.
					if (float.TryParse(txtKolicina.Text.Replace(',', '.'), NumberStyles.Float, nfi, out kolicina) && kolicina != 0)
						DodajStavka(kolicina);
					else
						txtKolicina.SelectAll();
					e.Handled = true;
					break;
				case Keys.Escape:
					NazadVoProizvodi();
					e.Handled = true;
					break;
			}
		}

		private void DodajStavka(float kolicina)
		{
			CStavka stavka = new CStavka();
			stavka.Proizvod = m_Proizvod;
			stavka.TarifaProcent = m_Proizvod.Tarifa.Procent;
			stavka.Kolicina = kolicina;
			// The product price is taken as gross or net according to CENISODDV; the price and
			// amount shown below come from CStavka.
			if (m_CeniSoDDV)
				stavka.ProdaznaCenaSoDDV = m_Proizvod.ProdaznaCena;
			else
				stavka.ProdaznaCenaBezDDV = m_Proizvod.ProdaznaCena;
			// m_Stavki and the list view grow together, one row per Enter; the same product
			// entered twice gives two rows.
			m_Stavki.Add(stavka);

			ListViewItem item = new ListViewItem(stavka.Proizvod.ProizvodSifra);
			item.SubItems.Add(stavka.Proizvod.ProizvodIme);
			item.SubItems.Add(stavka.Kolicina.ToString(nfi));
			item.SubItems.Add(stavka.ProdaznaCena.ToString("N", nfi));
			item.SubItems.Add(stavka.Iznos.ToString("N", nfi));
			lstViewStavki.Items.Add(item);
			item.EnsureVisible();
			NazadVoProizvodi();
		}

		private void NazadVoProizvodi()
		{
			lblProizvod.Text = string.Empty;
			txtKolicina.Text = string.Empty;
			// The quantity field stays disabled until a product is chosen, so a quantity is never
			// entered without an m_Proizvod.
			txtKolicina.Enabled = false;
			ctrlAllPro.lstViewAllProizvodi.Focus();
		}
		#endregion

		#region Vkupen iznos
		private void ctrlAllPro_EscapeFromProizvodi(object sender, EscapeFromProizvodiEventArgs arg)
		{
			// An empty sale gives a total of 0.
			float iznos = 0f;
			foreach (CStavka stavka in m_Stavki)
				iznos += stavka.Iznos;

			CSuccesfullNajde placanje = new CVratiNacinNaPlacanje().FindDefaultPlacanje();
			ctrlSuma.DodeliParamFiskal(m_Stavki, placanje.Opis);
			pnlProizvodi.Visible = false;
			ctrlSuma.Visible = true;
			ctrlSuma.PrikaziVkupenIznos(iznos);
		}

		private void ctrlSuma_onCloseVkupenIznos(object sender, CloseVkupenIznosEventArgs arg)
		{
			ctrlSuma.Visible = false;
			pnlProizvodi.Visible = true;
			ctrlAllPro.lstViewAllProizvodi.Focus();
		}

		private void ctrlSuma_onExitOrNew(object sender, ExitAppORNewProdazbaEventArgs arg)
		{
			if (arg.ExitORNew)
			{
				Close();
				return;
			}
			// A new list rather than Clear, so the list handed to DodeliParamFiskal for the
			// previous sale is left as it was.
			m_Stavki = new ArrayList();
			lstViewStavki.Items.Clear();
			// The close handler is reused with a null argument, so it must not read arg.
			ctrlSuma_onCloseVkupenIznos(sender, null);
		}
		#endregion
	}
}
