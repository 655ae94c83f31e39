using System;
using System.Collections;
using System.Windows.Forms;

namespace Accounting
{
	/// <summary>
	/// Zaednickoto odnesuvanje na listite za izbor (proizvodi, tarifi, edinecni merki, komintenti, ...):
	/// po eden red za sekoj objekt od kolekcijata; Enter ili dvoen klik ja izbira sifrata (prvata kolona),
	/// Esc izleguva, Insert bara nov zapis, pomestuvanjeto na izborot se javuva.
	/// Izvedenata lista gi dava kolonite, redot na sekoj objekt i gi kreva svoite nastani.
	/// </summary>
	public abstract class ctrlAllLista : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.ListView lstViewLista;

		protected ctrlAllLista()
		{
			InitializeComponent();
		}

		#region Za izvedenite listi
		protected void DodajKolona(string tekst, int sirina)
		{
			lstViewLista.Columns.Add(tekst, sirina);
		}

		/// <summary>Po eden red (Red) za sekoj objekt od kolekcijata; prviot red e izbran.</summary>
		protected void NapolniLista(IEnumerable kolekcija)
		{
			lstViewLista.BeginUpdate();
			lstViewLista.Items.Clear();
			foreach (object objekt in kolekcija)
				lstViewLista.Items.Add(new ListViewItem(Red(objekt)));
			lstViewLista.EndUpdate();
			if (lstViewLista.Items.Count != 0)
			{
				lstViewLista.Items[0].Selected = true;
				lstViewLista.Items[0].Focused = true;
			}
			this.ActiveControl = lstViewLista;
			lstViewLista.Focus();
		}

		/// <summary>Kolonite na objektot; prvata e sifrata sto ja nosi izborot.</summary>
		protected abstract string[] Red(object objekt);
		protected abstract void OnIzbor(string sifra);
		protected abstract void OnIzlez();
		protected abstract void OnNov();
		protected abstract void OnPomestuvanje();
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lstViewLista = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// lstViewLista
			// 
			this.lstViewLista.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstViewLista.FullRowSelect = true;
			this.lstViewLista.GridLines = true;
			this.lstViewLista.HideSelection = false;
			this.lstViewLista.MultiSelect = false;
			this.lstViewLista.Name = "lstViewLista";
			this.lstViewLista.TabIndex = 0;
			this.lstViewLista.View = System.Windows.Forms.View.Details;
			this.lstViewLista.DoubleClick += new System.EventHandler(this.lstViewLista_DoubleClick);
			this.lstViewLista.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstViewLista_KeyDown);
			this.lstViewLista.SelectedIndexChanged += new System.EventHandler(this.lstViewLista_SelectedIndexChanged);
			// 
			// ctrlAllLista
			// 
			this.Controls.Add(this.lstViewLista);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "ctrlAllLista";
			this.Size = new System.Drawing.Size(450, 165);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		private void IzberiSifra()
		{
			if (lstViewLista.SelectedItems.Count > 0)
				OnIzbor(lstViewLista.SelectedItems[0].Text);
		}

		private void lstViewLista_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					IzberiSifra();
					e.Handled = true;
					break;
				case Keys.Escape:
					OnIzlez();
					e.Handled = true;
					break;
				case Keys.Insert:
					OnNov();
					e.Handled = true;
					break;
			}
		}

		private void lstViewLista_DoubleClick(object sender, EventArgs e)
		{
			IzberiSifra();
		}

		private void lstViewLista_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstViewLista.SelectedItems.Count > 0)
				OnPomestuvanje();
		}
		#endregion
	}
}
