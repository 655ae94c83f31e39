/*
 * Event data for leaving the sale screen; it holds no fields.
 */
using System;

namespace evveVio.Maloprodazba.Prodazba
{
    public class ExitFromProdazbaEventArgs : EventArgs
    {
        public ExitFromProdazbaEventArgs()
        {
        }
    }
}
