/*
 * Text box that accepts only a decimal number within a digit limit and a decimal-place limit, with
 * defaults of 18 digits, 2 decimals and negatives allowed. Each keystroke is checked by building
 * the text it would produce and testing that with Dozvoleno. On entering and leaving, the value is
 * parsed back through NumericValue and reformatted with the focus scale or the lost-focus scale.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Accounting
{
	/// <summary>
	/// Pole za broj: prima cifri, decimalen znak i minus (ako AllowNegative), najmnogu NumericPrecision cifri
	/// od koi NumericScaleOnFocus decimali; vo poleto brojot se pokazuva so NumericScaleOnFocus decimali,
	/// nadvor od nego so NumericScaleOnLostFocus. Nulata, ako ne e dozvolena (ZeroIsValid), se pokazuva prazno.
	/// </summary>
	public class txtNumericControl : txtControl
	{
		private bool m_allowNegative = true;
		private int m_numericPrecision = 18;
		private int m_numericScaleOnFocus = 2;
		private int m_numericScaleOnLostFocus = 2;
		private bool m_zeroIsValid = true;

		#region Properties
		public bool AllowNegative
		{
			get { return m_allowNegative; }
			set { m_allowNegative = value; }
		}

		public int NumericPrecision
		{
			get { return m_numericPrecision; }
			set { m_numericPrecision = value; }
		}

		public int NumericScaleOnFocus
		{
			get { return m_numericScaleOnFocus; }
			set { m_numericScaleOnFocus = value; }
		}

		public int NumericScaleOnLostFocus
		{
			get { return m_numericScaleOnLostFocus; }
			set { m_numericScaleOnLostFocus = value; }
		}

		public bool ZeroIsValid
		{
			get { return m_zeroIsValid; }
			set { m_zeroIsValid = value; }
		}

		/// <summary>Brojot vo poleto (0 ako tekstot ne e broj).</summary>
		public decimal NumericValue
		{
			get
			{
				decimal vrednost;
				// TryParse sets the result to 0 on failure, so empty or unparsable text reads as
				// 0.
				decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out vrednost);
				return vrednost;
			}
			// The setter always uses the lost-focus scale, even while the box has focus.
			set { Text = Formatiraj(value, m_numericScaleOnLostFocus); }
		}
		#endregion

		#region Methods
		private string Formatiraj(decimal vrednost, int decimali)
		{
			// A hidden zero becomes empty text, which NumericValue reads back as 0.
			if (vrednost == 0 && !m_zeroIsValid)
				return string.Empty;
			// Math.Round rounds half to even by default, so 2.345 with 2 decimals gives 2.34. "F2"
			// then pads the result, so 5 becomes "5.00" in the current culture.
			return Math.Round(vrednost, decimali).ToString("F" + decimali, CultureInfo.CurrentCulture);
		}

		private bool Dozvoleno(string tekst)
		{
			// Only one leading minus is stripped. When negatives are not allowed, the "-" stays
			// and fails the digit test.
			if (m_allowNegative && tekst.StartsWith("-"))
				tekst = tekst.Substring(1);
			string znak = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			// Text is split at the first separator; a second separator stays in the decimal part
			// and fails the digit test.
			int mesto = tekst.IndexOf(znak);
			string cel = mesto < 0 ? tekst : tekst.Substring(0, mesto);
			string decimali = mesto < 0 ? string.Empty : tekst.Substring(mesto + znak.Length);
			foreach (char c in cel + decimali)
				if (!char.IsDigit(c))
					return false;
			// The sign and separator are not counted. For example, "12.345" with scale 2 has three
			// decimals and is refused. A lone "-" passes and reads as 0.
			return decimali.Length <= m_numericScaleOnFocus && cel.Length + decimali.Length <= m_numericPrecision;
		}
		#endregion

		#region Events
		protected override void OnEnter(EventArgs e)
		{
			// Reformatting comes before base.OnEnter, so the SelectAll in txtControl selects the
			// reformatted text.
			Text = Formatiraj(NumericValue, m_numericScaleOnFocus);
			base.OnEnter(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			Text = Formatiraj(NumericValue, m_numericScaleOnLostFocus);
			base.OnLeave(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Control characters such as Backspace and Enter bypass the check. Otherwise the typed
			// key replaces the current selection: with "1.23" fully selected, typing "5" is tested
			// as "5". Handled set to true drops the key.
			if (!char.IsControl(e.KeyChar))
				e.Handled = !Dozvoleno(Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString()));
			base.OnKeyPress(e);
		}
		#endregion
	}
}
