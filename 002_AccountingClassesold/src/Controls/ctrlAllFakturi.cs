/*
 * Lists a collection of outgoing invoices in a four-column list view (number, code, company
 * description, date) and lets the user pick one or leave. Initialize stores the collection, clears
 * and refills the list, then selects the first row. Enter, double-click and the select button all
 * lead to OnselectOneOfAllFakturi, which raises SelectOneOffAllFAkturi with the selected row's
 * text. Escape and the escape button raise EscapeFromFakturi. The constructor flag decides which
 * invoice type is drawn in the default colour, and every other type is painted red.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Accounting;
using evveVio.Common;
using OTypes;
using MultiLang = ObjectX.IServices.MultiLang;

namespace evveVio
{
	public class ctrlAllFakturi : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.ListView lstViewAllFakturi;
		private System.Windows.Forms.ColumnHeader columnFakturaBroj;
		private System.Windows.Forms.ColumnHeader columnDatum;
		private System.Windows.Forms.ColumnHeader columnNositel;
		private System.Windows.Forms.ColumnHeader columnSifra;
		private CCollIzlezniFakturi m_collFakturi;
		private System.Windows.Forms.Panel pnlButtons;
		private Accounting.ctrlListViewButton ctrlListViewButton1;

		public event SelectFromAllFakturiEventHandler SelectOneOffAllFAkturi;
		public event EscapeFromAllFakturiEventHandler EscapeFromFakturi;
		/// <summary>
		/// Set only by the constructor; AllFakturiinListView reads it to choose which invoice type
		/// keeps the default colour.
		/// </summary>
		private bool m_SlobodenVnes = false;

		/// <summary>
		/// Replaces the designer's column captions with translated strings, so InitializeComponent
		/// must run first. The button control is bound to the list, and its two buttons are wired
		/// to the same actions as the keyboard.
		/// </summary>
		public ctrlAllFakturi(bool SV)
		{
			m_SlobodenVnes = SV;
			this.InitializeComponent();
			lstViewAllFakturi.Focus();
			ctrlListViewButton1.ListViewForButton = lstViewAllFakturi;
			ctrlListViewButton1.btnEscapeLV.Click+=new EventHandler(btnEscapeLV_Click);
			ctrlListViewButton1.btnSelectLVI.Click+=new EventHandler(btnSelectLVI_Click);

			columnFakturaBroj.Text = MultiLang.Lang.GetString("broj");
			columnSifra.Text = MultiLang.Lang.GetString("Code");
			columnNositel.Text = MultiLang.Lang.GetString("nositel");
			columnDatum.Text = MultiLang.Lang.GetString("datum");
		}

		/// <summary>
		/// Clears first because AllFakturiinListView only appends rows. With an empty collection,
		/// no row is selected.
		/// </summary>
		public void Initialize(CCollIzlezniFakturi collFakturi)
		{
			m_collFakturi = collFakturi;
			if(lstViewAllFakturi.Items!=null)lstViewAllFakturi.Items.Clear();
			this.AllFakturiinListView(m_collFakturi);
			lstViewAllFakturi.Focus();
			this.ActiveControl = lstViewAllFakturi;
			if(lstViewAllFakturi.Items.Count!=0)lstViewAllFakturi.Items[0].Selected = true;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.lstViewAllFakturi = new System.Windows.Forms.ListView();
			this.columnFakturaBroj = new System.Windows.Forms.ColumnHeader();
			this.columnSifra = new System.Windows.Forms.ColumnHeader();
			this.columnNositel = new System.Windows.Forms.ColumnHeader();
			this.columnDatum = new System.Windows.Forms.ColumnHeader();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.ctrlListViewButton1 = new Accounting.ctrlListViewButton();
			this.panel1.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();

			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.lstViewAllFakturi);
			this.panel1.Controls.Add(this.pnlButtons);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(737, 335);
			this.panel1.TabIndex = 0;

			//
			// lstViewAllFakturi
			// 
			this.lstViewAllFakturi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{	this.columnFakturaBroj, 
																								  this.columnSifra,
																								  this.columnNositel, 
																								  this.columnDatum} );
			this.lstViewAllFakturi.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstViewAllFakturi.FullRowSelect = true;
			this.lstViewAllFakturi.GridLines = true;
			this.lstViewAllFakturi.Location = new System.Drawing.Point(0, 0);
			this.lstViewAllFakturi.MultiSelect = false;
			this.lstViewAllFakturi.Name = "lstViewAllFakturi";
			this.lstViewAllFakturi.Size = new System.Drawing.Size(733, 308);
			this.lstViewAllFakturi.TabIndex = 0;
			this.lstViewAllFakturi.UseCompatibleStateImageBehavior = false;
			this.lstViewAllFakturi.View = System.Windows.Forms.View.Details;
			this.lstViewAllFakturi.DoubleClick += new System.EventHandler(this.lstViewAllFakturi_DoubleClick);
			this.lstViewAllFakturi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstViewAllFakturi_KeyPress);
			// 
			// columnFakturaBroj
			// 
			this.columnFakturaBroj.Text = "Број";
			this.columnFakturaBroj.Width = 120;
			// 
			// columnSifra
			// 
			this.columnSifra.Text = "Шифра";
			this.columnSifra.Width = 102;
			// 
			// columnNositel
			// 
			this.columnNositel.Text = "Носител";
			this.columnNositel.Width = 320;
			// 
			// columnDatum
			// 
			this.columnDatum.Text = "Датум";
			this.columnDatum.Width = 120;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.SystemColors.Control;
			this.pnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlButtons.Controls.Add(this.ctrlListViewButton1);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 308);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(733, 23);
			this.pnlButtons.TabIndex = 32;
			// 
			// ctrlListViewButton1
			// 
			this.ctrlListViewButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.ctrlListViewButton1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ctrlListViewButton1.ListViewForButton = null;
			this.ctrlListViewButton1.Location = new System.Drawing.Point(613, 1);
			this.ctrlListViewButton1.Name = "ctrlListViewButton1";
			this.ctrlListViewButton1.Size = new System.Drawing.Size(115, 20);
			this.ctrlListViewButton1.TabIndex = 0;

			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "ctrlAllFakturi";
			this.Size = new System.Drawing.Size(737, 335);
			this.panel1.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Adds one row per invoice without clearing, so two direct calls duplicate every row. The
		/// company description is looked up by the trimmed code for each invoice. A failed lookup
		/// shows a warning box for that row, and both a failure and a miss leave the column empty,
		/// so each row still gets four columns.
		/// </summary>
		public void AllFakturiinListView(CCollIzlezniFakturi collFakturi)
		{
			string najden = "";
			CIzleznaFaktura izfaktura;
			ListViewItem lvItem;
			CVratiFirma vratiFirma;
			Accounting.CSuccesfullNajde succes;

			foreach(CIzleznaFaktura tempFakt in collFakturi)
			{
				izfaktura = tempFakt;
				lvItem = new ListViewItem();
				lvItem.Text = izfaktura.Broj.Trim();
				lvItem.SubItems.Add(izfaktura.FirmaSifra.Trim());
				vratiFirma = new evveVio.Common.CVratiFirma();
				succes = vratiFirma.FindFirma(izfaktura.FirmaSifra.Trim());
				if (!succes.Successful)
				{
					System.Windows.Forms.MessageBox.Show(MultiLang.Lang.GetString("messDBaseProblem"), MultiLang.Lang.GetString("messWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					lvItem.SubItems.Add(najden);
				}
				else
				{
					if (succes.Najde)
					{
						lvItem.SubItems.Add(succes.Opis.Trim());
					}
					else
					{
						lvItem.SubItems.Add(najden);
					}
				}
				lvItem.SubItems.Add(izfaktura.Datum.ToShortDateString());
				// With the flag set, any invoice whose type is not Izlezna_Faktura_SLV_Inter turns
				// red. Without it, any type other than Normalna_Izlezna_Faktura turns red. Either
				// way, the row is still added.
				if (m_SlobodenVnes)
				{
					if (izfaktura.TipNaIzleznaFaktura != (int)TipFakturi.Izlezna_Faktura_SLV_Inter)
						lvItem.ForeColor = Color.Red;
				}
				else
				{
					if (izfaktura.TipNaIzleznaFaktura != (int)TipFakturi.Normalna_Izlezna_Faktura)
						lvItem.ForeColor = Color.Red;
				}
				lstViewAllFakturi.Items.Add(lvItem);
			}
			lstViewAllFakturi.Focus();
		}

		private void lstViewAllFakturi_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case (char)Keys.Enter:
				{
					OnselectOneOfAllFakturi();
					break;
				}
				case (char)Keys.Escape:
				{
					// Subscribers receive null instead of an EscapeFromAllFakturiEventArgs
					// instance.
					if(EscapeFromFakturi!=null)EscapeFromFakturi(this, null);
					break;
				}
			}

		}

		/// <summary>
		/// Does nothing when no row is selected. Otherwise it raises the event with the first
		/// selected row's Text, which is the invoice number. Unlike the escape event, this one is
		/// raised without checking for subscribers, so a handler must be attached before the user
		/// selects a row.
		/// </summary>
		private void OnselectOneOfAllFakturi()
		{
			string faktura = "";
			if(lstViewAllFakturi.SelectedItems.Count>0)
			{
				if (lstViewAllFakturi.SelectedItems != null && lstViewAllFakturi.SelectedItems.Count > 0)
				{
					ListViewItem item = lstViewAllFakturi.SelectedItems[0];
					faktura = item.Text;
				}
				SelectOneOffAllFAkturi(this,new SelectFromAllFakturiEventArgs(faktura));
			}
		}

		private void lstViewAllFakturi_DoubleClick(object sender, System.EventArgs e)
		{
			OnselectOneOfAllFakturi();
		}

		private void btnSelectLVI_Click(object sender, System.EventArgs e)
		{
			OnselectOneOfAllFakturi();
		}

		private void btnEscapeLV_Click(object sender, System.EventArgs e)
		{
			if(EscapeFromFakturi!=null)EscapeFromFakturi(this, null);
		}




	}



	#region ##### Event handling classes #####

	/// <summary>
	/// Carries the number text of the chosen invoice as read from the list row.
	/// </summary>
	public class SelectFromAllFakturiEventArgs:EventArgs
	{
		private string faktura;

		public SelectFromAllFakturiEventArgs(string m_faktura)
		{
			faktura = m_faktura;
		}

		public string Faktura
		{
			get{ return faktura; }
		}
	}

	public class EscapeFromAllFakturiEventArgs:EventArgs
	{
		public EscapeFromAllFakturiEventArgs()
		{

		}
	}

	public delegate void SelectFromAllFakturiEventHandler(object sender, SelectFromAllFakturiEventArgs arg);
	public delegate void EscapeFromAllFakturiEventHandler(object sender, EscapeFromAllFakturiEventArgs arg);

	#endregion #####						####
}
