using System;
using System.Windows.Forms;

namespace Accounting
{
	/// <summary>
	/// Pole za vnes: koga ke se vleze vo nego go oznacuva celiot tekst, pa vnesenoto go zamenuva.
	/// </summary>
	public class txtControl : System.Windows.Forms.TextBox
	{
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			SelectAll();
		}
	}

	/// <summary>
	/// Pole za vnes so maska (datum, broj); koga ke se vleze vo nego go oznacuva celiot tekst.
	/// Nastanot KeyPress go dobiva sekoj znak (i Enter, Esc) pred maskata, i pod Mono, kade sto
	/// MaskedTextBox so maska ne go krena.
	/// </summary>
	public class maskedtxtControl : System.Windows.Forms.MaskedTextBox
	{
		public new event KeyPressEventHandler KeyPress;

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			SelectAll();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (KeyPress != null)
				KeyPress(this, e);
			if (!e.Handled)
				base.OnKeyPress(e);
		}
	}
}
