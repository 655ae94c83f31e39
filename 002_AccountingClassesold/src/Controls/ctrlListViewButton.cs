/*
 * Pairs a select button and an escape button with whichever ListView is assigned, and keeps the
 * select button enabled only while that list has at least one selected row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Accounting
{
	/// <summary>
	/// Kopcinja Izberi i Izlez pod lista (ListView); Izberi e dostapno koga vo listata ima izbran red.
	/// Sopstvenikot na listata gi sledi nastanite Click na btnSelectLVI i btnEscapeLV.
	/// </summary>
	public class ctrlListViewButton : UserControl
	{
		public Button btnSelectLVI;
		public Button btnEscapeLV;
		private ListView m_listView;

		public ctrlListViewButton()
		{
			InitializeComponent();
		}

		public ListView ListViewForButton
		{
			get { return m_listView; }
			set
			{
				// The handler is unhooked from the old list before the new one is hooked, so a
				// replaced list can no longer toggle the button.
				if (m_listView != null)
					m_listView.SelectedIndexChanged -= new EventHandler(m_listView_SelectedIndexChanged);
				m_listView = value;
				if (m_listView != null)
					m_listView.SelectedIndexChanged += new EventHandler(m_listView_SelectedIndexChanged);
				// Running the handler once right away makes the button match the new list;
				// assigning null disables it.
				m_listView_SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		#region Designer
		private void InitializeComponent()
		{
			this.btnSelectLVI = new Button();
			this.btnEscapeLV = new Button();
			this.SuspendLayout();
			// 
			// btnSelectLVI
			// 
			this.btnSelectLVI.Dock = DockStyle.Left;
			this.btnSelectLVI.FlatStyle = FlatStyle.Flat;
			this.btnSelectLVI.Name = "btnSelectLVI";
			this.btnSelectLVI.Size = new Size(57, 20);
			this.btnSelectLVI.TabIndex = 0;
			this.btnSelectLVI.Text = "Избери";
			// 
			// btnEscapeLV
			// 
			this.btnEscapeLV.Dock = DockStyle.Right;
			this.btnEscapeLV.FlatStyle = FlatStyle.Flat;
			this.btnEscapeLV.Name = "btnEscapeLV";
			this.btnEscapeLV.Size = new Size(57, 20);
			this.btnEscapeLV.TabIndex = 1;
			this.btnEscapeLV.Text = "Излез";
			// 
			// ctrlListViewButton
			// 
			this.Controls.Add(this.btnSelectLVI);
			this.Controls.Add(this.btnEscapeLV);
			this.Name = "ctrlListViewButton";
			this.Size = new Size(115, 20);
			this.ResumeLayout(false);
		}
		#endregion

		private void m_listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnSelectLVI.Enabled = m_listView != null && m_listView.SelectedItems.Count > 0;
		}
	}
}
