/*
 * Collects pallet and package counts and gross and net kilograms for an export invoice. The
 * constructor builds the controls, reads the quantity decimal-places setting from configuration,
 * then applies localized texts and that scale to the two weight boxes. Callers may preset the four
 * properties and call ObjectToControl to show them. On save, the box texts are parsed back into
 * the fields and passed out through onSendIzvozGeneral before the form closes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Accounting;
using evveVio.Base;
using ObjectX.IServices;
using ObjectX.Services;
using ObjectX.Core;
using evveVio.Common;

namespace evveVio.IzlezniFakturi
{
    public partial class frmIzvozGeneralii : System.Windows.Forms.Form
	{
        private int m_paleti;
        private int m_paketi;
        private float m_brutoKG;
        private float m_netoKG;
        /// <summary>
        /// Default of 3 decimal places, kept when configuration has no KOLICINA_DECIMALNI_MESTA
        /// entry.
        /// </summary>
        private int m_kolicinaDecMesta = 3;

        /// <summary>
        /// Raised only from btnRecord_Click; cancelling or closing with Escape sends nothing to
        /// subscribers.
        /// </summary>
        public event SendIzvozGeneraliiEventHandler onSendIzvozGeneral;

		public frmIzvozGeneralii()
		{
			InitializeComponent();
			// ConfigStatus must run before LoadControlLanguage, because the latter copies
			// m_kolicinaDecMesta into the weight boxes' scales.
			ConfigStatus();
            LoadControlLanguage();
		}

        private void LoadControlLanguage()
        {
            ILanguageService languageService = (ILanguageService)oXServices.Services.GetService(typeof(ILanguageService));

            lblPaletiFix.Text = languageService.GetString("Paleti");
            lblPaketiFix.Text = languageService.GetString("Paketi");
            lblBrutoKGFix.Text = languageService.GetString("BrutoKG");
            lblNetoKGFix.Text = languageService.GetString("NetoKG");

            this.Text = languageService.GetString("IzvoznaFaktura");
            btnRecord.Text = languageService.GetString("btnSnimi");
            btnCancel.Text = languageService.GetString("btnOtkazi");

            txtBrutoKG.NumericScaleOnFocus = m_kolicinaDecMesta;
            txtBrutoKG.NumericScaleOnLostFocus = m_kolicinaDecMesta;
            txtNetoKG.NumericScaleOnFocus = m_kolicinaDecMesta;
            txtNetoKG.NumericScaleOnLostFocus = m_kolicinaDecMesta;
		}

        public void ConfigStatus()
        {
            IConfigFunction iConfigFunctions = (IConfigFunction)oXServices.Services.GetService(typeof(IConfigFunction));
            // Without the config service the constructor throws and the form is never shown.
            if (null == iConfigFunctions)
                throw new Exception("iConfigFunctions");

            IConfigObject iConfigObjects
                = iConfigFunctions.GetConfig("KOLICINA_DECIMALNI_MESTA");
            if (null != iConfigObjects)
                m_kolicinaDecMesta = (int)iConfigObjects.ObjectVrednost;
        }

        private void ControlToObject()
        {
            // Parsing uses the current culture; empty text or a non-integer such as "1.5" throws
            // FormatException, and nothing is sent.
            m_paleti = Convert.ToInt32(this.txtPaleti.Text);
            m_paketi = Convert.ToInt32(this.txtPaketi.Text);
            m_brutoKG = Convert.ToSingle(this.txtBrutoKG.Text);
            m_netoKG = Convert.ToSingle(this.txtNetoKG.Text);
        }

        public void ObjectToControl()
        {
            this.txtPaleti.Text = m_paleti.ToString();
            this.txtPaketi.Text = m_paketi.ToString();
            // Floats are formatted with the current culture and written straight into the text, so
            // 12.5f becomes "12.5" or "12,5".
            this.txtBrutoKG.Text = m_brutoKG.ToString();
            this.txtNetoKG.Text = m_netoKG.ToString();
        }

        /// <summary>
        /// These properties touch only the fields: set them, then call ObjectToControl to display
        /// them.
        /// </summary>
        public int Paleti
        { 
            get { return m_paleti; }
            set { m_paleti = value; }
        }

        public int Paketi
        { 
            get { return m_paketi; }
            set { m_paketi = value; }
        }

        public float BrutoKG
        { 
            get { return m_brutoKG; }
            set { m_brutoKG = value; }
        }

        public float NetoKG
        { 
            get { return m_netoKG; }
            set { m_netoKG = value; }
        }

        /// <summary>
        /// Enter is sent on as Tab so focus moves to the next control in tab order; Escape closes
        /// the form without raising the event.
        /// </summary>
        private void txtPaleti_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)13:
                    SendKeys.Send("\t");
                    break;
                case (char)27:
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// Same Enter and Escape handling as the pallet box.
        /// </summary>
        private void txtPaketi_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)13:
                    SendKeys.Send("\t");
                    break;
                case (char)27:
                    this.Close();
                    break;
            }
        }

        private void txtBrutoKG_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)13:
                    SendKeys.Send("\t");
                    break;
                case (char)27:
                    this.Close();
                    break;
            }
        }

        private void txtNetoKG_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)13:
                    SendKeys.Send("\t");
                    break;
                case (char)27:
                    this.Close();
                    break;
            }
        }

        private void btnRecord_Click(object sender, EventArgs e)
        {
            ControlToObject();
            // The event is skipped when nothing is subscribed, and the form closes either way.
            if (null != onSendIzvozGeneral)
                onSendIzvozGeneral(this, new SendIzvozGeneraliiEventArgs(m_paleti, m_paketi, m_brutoKG, m_netoKG));
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
