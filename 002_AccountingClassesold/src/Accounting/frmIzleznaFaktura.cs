/*
 * Dialog that hosts one pnlIzleznaFaktura docked to fill it. It shows the panel's current
 * operation after the localized title and closes when the panel raises its escape event.
 */
using MultiLang = ObjectX.IServices.MultiLang;

namespace Accounting
{
	/// <summary>
	/// Prozorecot na izleznata faktura: go drzi pnlIzleznaFaktura (so sloboden vnes ili bez), vo naslovot ja pokazuva
	/// tekovnata operacija i se zatvora na izlez od fakturata.
	/// </summary>
	public class frmIzleznaFaktura : System.Windows.Forms.Form
	{
		private pnlIzleznaFaktura m_pnlIzleznaFaktura;
		private bool m_slobodenVnes = false;
		private string m_naslov = string.Empty;

		public frmIzleznaFaktura(bool SV)
		{
			m_slobodenVnes = SV;
			// m_slobodenVnes has to be set before InitializeComponent, which reads it to choose
			// the panel constructor.
			InitializeComponent();
			m_naslov = MultiLang.Lang.GetString("IzleznaFaktura");
			this.Text = m_naslov;
		}

		public void frmIzleznaFakturaShow()
		{
			this.ShowDialog();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_pnlIzleznaFaktura = m_slobodenVnes ? new pnlIzleznaFaktura(m_slobodenVnes) : new pnlIzleznaFaktura();
			this.SuspendLayout();
			// 
			// m_pnlIzleznaFaktura
			// 
			this.m_pnlIzleznaFaktura.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pnlIzleznaFaktura.Name = "m_pnlIzleznaFaktura";
			this.m_pnlIzleznaFaktura.TabIndex = 0;
			this.m_pnlIzleznaFaktura.SendCurrentOperation += new SendCurrentOperationEventHandler(this.m_pnlIzleznaFaktura_SendCurrentOperation);
			this.m_pnlIzleznaFaktura.EscapeFromIzleznafaktura += new EscapeFromIzleznaFakturaEventHandler(this.m_pnlIzleznaFaktura_EscapeFromIzleznafaktura);
			// 
			// frmIzleznaFaktura
			// 
			this.ClientSize = new System.Drawing.Size(903, 606);
			this.Controls.Add(this.m_pnlIzleznaFaktura);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmIzleznaFaktura";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		private void m_pnlIzleznaFaktura_SendCurrentOperation(object source, SendCurrentOperationEventArgs arg)
		{
			// The operation is appended to the title saved in the constructor, so each event
			// replaces the previous suffix.
			this.Text = m_naslov + arg.Operation;
		}

		private void m_pnlIzleznaFaktura_EscapeFromIzleznafaktura(object source, EscapeFromIzleznaFakturaEventArgs arg)
		{
			this.Close();
		}
		#endregion
	}
}
