/*
 * Menu entry that opens the sale window. It exposes a fixed ID, a string key and an icon loaded
 * from an embedded resource, and it shows the window modally when executed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using evveVio.Base;

namespace evveVio.Maloprodazba.Prodazba
{
    public class ProdazbaMenuCommand : IMenuCommand
    {
        private System.Drawing.Image m_Icon = null;
        private string text = string.Empty;

        public ProdazbaMenuCommand()
        {
            // Reads the embedded image from the assembly that defines this type.
            m_Icon = ResourceHelper.GetManifestResourceImage(GetType(), "evveVio.Maloprodazba.Prodazba.Kasa.png");
        }

        #region IMenuCommand Members

        public string ID
        {
            get
            {
                return "pr09p01";
            }
        }

        public string STR_ID
        {
            get
            {
                return "STR_PRODAZBA";
            }
        }

        /// <summary>
        /// Blocks until the sale dialog closes, then disposes it. Any exception from building or
        /// showing the dialog is reported in a message box instead of propagating to the menu.
        /// </summary>
        public void Execude()
        {
            try
            {
                frmProdazba prodazba = new frmProdazba();
                prodazba.ShowDialog();
                prodazba.Activate();
                prodazba.Dispose();
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "melnoTro....", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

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
        #endregion
    }
}
