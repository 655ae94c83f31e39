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
	/// </summary>
	public class maskedtxtControl : System.Windows.Forms.MaskedTextBox
	{
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			SelectAll();
		}
	}
}
