/*
 * Exposes the outgoing-invoice entry as a menu command with a fixed ID, a resource key, a settable
 * caption and an icon loaded from an embedded resource. Execude creates the invoice form with
 * false and shows it, turning any exception into a message box. The file also declares an argument
 * type and delegate for passing export totals: pallet and package counts plus BrutoKG and NetoKG
 * weights.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using evveVio.Base;

namespace evveVio.IzlezniFakturi
{
	public class IzleznaFakturaMenuCommand :	IMenuCommand
	{
		private System.Drawing.Image m_Icon = null;
		private string text = string.Empty;

		#region IMenu Members
        public System.Drawing.Image Icon
		{
			get
			{
				return m_Icon;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
            set
            {
                text = value;
            }
        }

		public IzleznaFakturaMenuCommand()
		{
			// Loads the icon once, at construction, using the runtime type to locate the embedded
			// resource. Text stays empty until a caller sets it.
			m_Icon = ResourceHelper.GetManifestResourceImage(this.GetType(), "evveVio.IzlezniFakturi.izleznafaktura.png");
		}
		#endregion

		#region IMenuCommand Members

		public string ID
		{
			get
			{
				return "pr07p02";
			}
		}
		
        public string STR_ID
        {
            get
            {
                return "STR_IZLEZNA_FAKTURA";
            }
        }
		
        /// <summary>
        /// Catches exceptions from building or showing the form and shows them to the user as a
        /// message instead of passing them to the caller.
        /// </summary>
        public void Execude()
		{
			try
			{
				Accounting.frmIzleznaFaktura frmIF = new Accounting.frmIzleznaFaktura(false);
				frmIF.frmIzleznaFakturaShow();
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "melnoTro....", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		#endregion
	}

	#region ##### IzleznaFakturaEventHandler classes #####

	public class SendIzvozGeneraliiEventArgs:EventArgs
	{
		private int paleti;
		private int paketi;
		private float brutoKG;
		private float netoKG;

		/// <summary>
		/// Stores all four values as given, with no range or sign check.
		/// </summary>
		public SendIzvozGeneraliiEventArgs(int pal, int pak, float brkg, float ntkg)
		{
			paleti = pal;
			paketi = pak;
			brutoKG = brkg;
			netoKG = ntkg;
		}

		public int Paleti
		{
			get{ return paleti; }
		}
		public int Paketi
		{
			get{ return paketi; }
		}
		public float BrutoKG
		{
			get{ return brutoKG; }
		}
		public float NetoKG
		{
			get{ return netoKG; }
		}
	}

	public delegate void SendIzvozGeneraliiEventHandler(object sender, SendIzvozGeneraliiEventArgs arg);

	#endregion #####                			     #####

}
