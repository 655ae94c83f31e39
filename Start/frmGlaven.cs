/*
 * Builds the main window's menu by reflection from this assembly. Each non-abstract class
 * implementing IMenuCommand is created with Activator.CreateInstance and given localized text. It
 * becomes a large-icon item whose Tag holds the command, and activating the item calls that
 * command's Execude.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using evveVio.Base;
using ObjectX.IServices.MultiLang;

namespace Smetkovodstvo
{
	/// <summary>
	/// Glavniot prozorec: po edna stavka za sekoja IMenuCommand na delovite; izborot ja povikuva Execude().
	/// </summary>
	public class frmGlaven : Form
	{
		private ListView lstViewKomandi;
		private ImageList imageListIkoni;

		public frmGlaven()
		{
			InitializeComponent();
			foreach (Type tip in typeof(frmGlaven).Assembly.GetTypes())
			{
				// CreateInstance needs a public parameterless constructor; if a command lacks one,
				// the constructor throws and this window is not built.
				if (!tip.IsClass || tip.IsAbstract || !typeof(IMenuCommand).IsAssignableFrom(tip)) continue;
				IMenuCommand komanda = (IMenuCommand)Activator.CreateInstance(tip);
				komanda.Text = Lang.GetString(komanda.STR_ID);
				ListViewItem stavka = new ListViewItem(komanda.Text);
				if (komanda.Icon != null)
				{
					// The icon is stored under the command's ID and referenced by that key;
					// commands without an icon get items with no image.
					imageListIkoni.Images.Add(komanda.ID, komanda.Icon);
					stavka.ImageKey = komanda.ID;
				}
				stavka.Tag = komanda;
				lstViewKomandi.Items.Add(stavka);
			}
		}

		#region Designer
		private void InitializeComponent()
		{
			this.lstViewKomandi = new ListView();
			this.imageListIkoni = new ImageList();
			this.SuspendLayout();
			// 
			// imageListIkoni
			// 
			this.imageListIkoni.ImageSize = new Size(48, 48);
			this.imageListIkoni.ColorDepth = ColorDepth.Depth32Bit;
			// 
			// lstViewKomandi
			// 
			this.lstViewKomandi.Dock = DockStyle.Fill;
			this.lstViewKomandi.Font = new Font("Microsoft Sans Serif", 11F);
			this.lstViewKomandi.LargeImageList = this.imageListIkoni;
			this.lstViewKomandi.MultiSelect = false;
			this.lstViewKomandi.Name = "lstViewKomandi";
			this.lstViewKomandi.View = View.LargeIcon;
			this.lstViewKomandi.ItemActivate += new EventHandler(this.lstViewKomandi_ItemActivate);
			// 
			// frmGlaven
			// 
			this.ClientSize = new Size(640, 400);
			this.Controls.Add(this.lstViewKomandi);
			this.Name = "frmGlaven";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = Lang.GetString("STR_PROGRAMA");
			this.ResumeLayout(false);
		}
		#endregion

		private void lstViewKomandi_ItemActivate(object sender, EventArgs e)
		{
			// MultiSelect is off, so at most one item is selected; the count check covers
			// activation with nothing selected.
			if (lstViewKomandi.SelectedItems.Count > 0)
				((IMenuCommand)lstViewKomandi.SelectedItems[0].Tag).Execude();
		}
	}
}
