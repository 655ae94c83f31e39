/*
 * Event data for closing the total view, which carries nothing, and for the exit-or-new-sale
 * choice, whose single flag is set at construction and only read afterwards.
 */
using System;


namespace evveVio.Maloprodazba.Prodazba
{
    public class CloseVkupenIznosEventArgs : EventArgs
    {
        public CloseVkupenIznosEventArgs()
        {
        }
    }

    public class ExitAppORNewProdazbaEventArgs : EventArgs
    {
        private bool m_exitORnew;
        public ExitAppORNewProdazbaEventArgs(bool exitORnew)
        {
            m_exitORnew = exitORnew;
        }

        public bool ExitORNew
        {
            get { return m_exitORnew; }
        }

    }
}
