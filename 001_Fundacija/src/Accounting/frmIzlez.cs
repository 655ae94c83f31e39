/*
 * Yes/no dialog that shows the message and title passed to its constructor. Either button raises
 * IzlezOdFaktura and then closes the form: Да sends true and Не sends false. Enter and Esc act as
 * those two buttons through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Accounting
{
	#region Events
	public delegate void IzlezOdFakturaEventHandler(object source, IzlezOdFakturaEventArgs arg);

	public class IzlezOdFakturaEventArgs : EventArgs
	{
		private bool m_izlezDaNe;

		public IzlezOdFakturaEventArgs(bool izlezDaNe)
		{
			m_izlezDaNe = izlezDaNe;
		}

		public bool IzlezDaNe
		{
			get { return m_izlezDaNe; }
		}
	}
	#endregion

	/// <summary>
	/// Prasanje Da/Ne: odgovorot go nosi nastanot IzlezOdFaktura.
	/// </summary>
	public class frmIzlez : Form
	{
		private Label lblPoraka;
		public Button btnDa;
		public Button btnNe;

		public event IzlezOdFakturaEventHandler IzlezOdFaktura;

		public frmIzlez(string poraka, string naslov)
		{
			InitializeComponent();
			lblPoraka.Text = poraka;
			Text = naslov;
		}

		#region Designer
		private void InitializeComponent()
		{
			this.lblPoraka = new Label();
			this.btnDa = new Button();
			this.btnNe = new Button();
			this.SuspendLayout();
			// 
			// lblPoraka
			// 
			this.lblPoraka.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
			this.lblPoraka.Location = new Point(12, 12);
			this.lblPoraka.Name = "lblPoraka";
			this.lblPoraka.Size = new Size(296, 56);
			this.lblPoraka.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// btnDa
			// 
			this.btnDa.Location = new Point(64, 80);
			this.btnDa.Name = "btnDa";
			this.btnDa.Size = new Size(88, 28);
			this.btnDa.TabIndex = 0;
			this.btnDa.Text = "Да";
			this.btnDa.Click += new EventHandler(this.btnDa_Click);
			// 
			// btnNe
			// 
			this.btnNe.Location = new Point(168, 80);
			this.btnNe.Name = "btnNe";
			this.btnNe.Size = new Size(88, 28);
			this.btnNe.TabIndex = 1;
			this.btnNe.Text = "Не";
			this.btnNe.Click += new EventHandler(this.btnNe_Click);
			// 
			// frmIzlez
			// 
			this.AcceptButton = this.btnDa;
			this.CancelButton = this.btnNe;
			this.ClientSize = new Size(320, 120);
			this.Controls.Add(this.lblPoraka);
			this.Controls.Add(this.btnDa);
			this.Controls.Add(this.btnNe);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmIzlez";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		private void Odgovor(bool daNe)
		{
			// The event is raised before Close, so handlers run while the dialog is still open;
			// with no subscriber the form only closes.
			if (IzlezOdFaktura != null)
				IzlezOdFaktura(this, new IzlezOdFakturaEventArgs(daNe));
			Close();
		}

		private void btnDa_Click(object sender, EventArgs e)
		{
			Odgovor(true);
		}

		private void btnNe_Click(object sender, EventArgs e)
		{
			Odgovor(false);
		}
	}
}
