using System;
using System.Drawing;
using System.Windows.Forms;

namespace evveVio.Controls
{
	/// <summary>
	/// Kopce so strelka nadolu desno od slikata; pritisnato go pokazuva svoeto ContextMenu pod sebe.
	/// </summary>
	public class DropDownButton : System.Windows.Forms.Button
	{
		private Size m_imageSize = new Size(16, 16);

		public DropDownButton()
		{
			this.ImageAlign = ContentAlignment.MiddleLeft;
		}

		/// <summary>Goleminata na slikata; strelkata stoi desno od nea.</summary>
		public Size ImageSize
		{
			get { return m_imageSize; }
			set
			{
				m_imageSize = value;
				Invalidate();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (ContextMenu != null)
				ContextMenu.Show(this, new Point(0, Height));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int x = 6 + m_imageSize.Width;
			int y = Height / 2;
			Point[] strelka = { new Point(x, y - 2), new Point(x + 7, y - 2), new Point(x + 3, y + 2) };
			e.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, strelka);
		}
	}
}
