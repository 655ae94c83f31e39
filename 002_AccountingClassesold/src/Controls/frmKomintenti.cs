/*
 * Lists all komintent entries in a modal dialog and adds new ones from a bottom panel.
 * frmAllKomintentiShow reloads the shared collection through Osvezi and then blocks in ShowDialog.
 * btnNov_Click checks the code and name, rejects a code the lookup already finds, inserts the row
 * and reloads. Choosing an entry or escaping from the list closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using evveVio.Common;
using evveVio.SQLConnection;
using ObjectX.IServices.MultiLang;

namespace Accounting
{
	/// <summary>
	/// Komintentite: site vo listata; Nov (ili Insert vo listata) vnesuva nov komintent so sifra i ime.
	/// Izbor ili Esc vo listata go zatvora prozorecot.
	/// </summary>
	public class frmKomintenti : Form
	{
		private ctrlAllKOmintenti m_ctrlKomintenti;
		private CColKomintent m_colKomintent;
		private Panel pnlNov;
		private Label lblSifra;
		private TextBox txtSifra;
		private Label lblIme;
		private TextBox txtIme;
		private Button btnNov;

		public frmKomintenti()
		{
			InitializeComponent();
			// One collection is created here and refilled by every Osvezi call instead of being
			// replaced.
			m_colKomintent = new CColKomintent();
			m_ctrlKomintenti.SelectOneOffAllKomintenti += new SelectFromAllKomintentiEventHandler(m_ctrlKomintenti_SelectOneOffAllKomintenti);
			m_ctrlKomintenti.EscapeFromKomintenti += new EscapeFromKomintentiEventHandler(m_ctrlKomintenti_EscapeFromKomintenti);
			m_ctrlKomintenti.NewKomintent += new NewKomintentEventHandler(m_ctrlKomintenti_NewKomintent);
			Text = Lang.GetString("Komintenti");
			lblSifra.Text = Lang.GetString("Code");
			lblIme.Text = Lang.GetString("Komintent");
			btnNov.Text = Lang.GetString("btnNov");
		}

		public void frmAllKomintentiShow()
		{
			// The data is loaded before ShowDialog, because ShowDialog does not return until Close
			// is called.
			Osvezi();
			ShowDialog();
		}

		#region Designer
		private void InitializeComponent()
		{
			this.m_ctrlKomintenti = new ctrlAllKOmintenti();
			this.pnlNov = new Panel();
			this.lblSifra = new Label();
			this.txtSifra = new TextBox();
			this.lblIme = new Label();
			this.txtIme = new TextBox();
			this.btnNov = new Button();
			this.pnlNov.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ctrlKomintenti
			// 
			this.m_ctrlKomintenti.Dock = DockStyle.Fill;
			this.m_ctrlKomintenti.Name = "m_ctrlKomintenti";
			this.m_ctrlKomintenti.TabIndex = 0;
			// 
			// pnlNov
			// 
			this.pnlNov.Controls.Add(this.lblSifra);
			this.pnlNov.Controls.Add(this.txtSifra);
			this.pnlNov.Controls.Add(this.lblIme);
			this.pnlNov.Controls.Add(this.txtIme);
			this.pnlNov.Controls.Add(this.btnNov);
			this.pnlNov.Dock = DockStyle.Bottom;
			this.pnlNov.Name = "pnlNov";
			this.pnlNov.Size = new Size(420, 36);
			this.pnlNov.TabIndex = 1;
			// 
			// lblSifra
			// 
			this.lblSifra.Location = new Point(6, 10);
			this.lblSifra.Name = "lblSifra";
			this.lblSifra.Size = new Size(50, 16);
			this.lblSifra.Text = "Шифра";
			// 
			// txtSifra
			// 
			this.txtSifra.Location = new Point(58, 7);
			this.txtSifra.MaxLength = 5;
			this.txtSifra.Name = "txtSifra";
			this.txtSifra.Size = new Size(56, 21);
			this.txtSifra.TabIndex = 0;
			// 
			// lblIme
			// 
			this.lblIme.Location = new Point(122, 10);
			this.lblIme.Name = "lblIme";
			this.lblIme.Size = new Size(70, 16);
			this.lblIme.Text = "Комитент";
			// 
			// txtIme
			// 
			this.txtIme.Location = new Point(194, 7);
			this.txtIme.Name = "txtIme";
			this.txtIme.Size = new Size(150, 21);
			this.txtIme.TabIndex = 1;
			// 
			// btnNov
			// 
			this.btnNov.Location = new Point(350, 6);
			this.btnNov.Name = "btnNov";
			this.btnNov.Size = new Size(64, 23);
			this.btnNov.TabIndex = 2;
			this.btnNov.Text = "Нов";
			this.btnNov.Click += new EventHandler(this.btnNov_Click);
			// 
			// frmKomintenti
			// 
			this.ClientSize = new Size(420, 360);
			this.Controls.Add(this.m_ctrlKomintenti);
			this.Controls.Add(this.pnlNov);
			this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmKomintenti";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Комитенти";
			this.pnlNov.ResumeLayout(false);
			this.pnlNov.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void Osvezi()
		{
			m_colKomintent.Initialize();
			m_ctrlKomintenti.Initialize(m_colKomintent);
		}

		#region Events
		private void btnNov_Click(object sender, EventArgs e)
		{
			string sifra = txtSifra.Text.Trim();
			string ime = txtIme.Text.Trim();
			// Blank means empty after trimming. When both fields are blank, focus goes to the code
			// field first.
			if (sifra == "" || ime == "")
			{
				(sifra == "" ? txtSifra : txtIme).Focus();
				return;
			}
			// A code for which the lookup sets Najde is refused, and focus returns to the code
			// field.
			if (new CVratiFirma().FindFirma(sifra).Najde)
			{
				MessageBox.Show(Lang.GetString("postoiKomintent"), Lang.GetString("messWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtSifra.Focus();
				return;
			}
			// The code and name are passed as separate arguments that match the @p0 and @p1
			// placeholders, rather than being written into the SQL text.
			CSQLKonekcija.Izvrsi("INSERT INTO Komintent (Sifra, Ime) VALUES (@p0, @p1)", sifra, ime);
			// Clearing both fields and then reloading shows the new row and leaves the panel ready
			// for another entry.
			txtSifra.Text = txtIme.Text = "";
			Osvezi();
		}

		private void m_ctrlKomintenti_NewKomintent(object sender, NewKomintentEventArgs arg)
		{
			txtSifra.Focus();
		}

		private void m_ctrlKomintenti_SelectOneOffAllKomintenti(object sender, SelectFromAllKomintentiEventArgs arg)
		{
			// The chosen code in arg is not read; choosing an entry only closes the dialog.
			Close();
		}

		private void m_ctrlKomintenti_EscapeFromKomintenti(object sender, EscapeFromKomintentiEventArgs arg)
		{
			Close();
		}
		#endregion
	}
}
