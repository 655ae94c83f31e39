/*
 * Declares the delegates and argument types for two notifications: leaving an outgoing-invoice
 * view and closing a panel. Neither argument type carries any data.
 */
namespace Accounting
{
    #region ##### IzleznaFakturaEventHandler classes #####

    public delegate void EscapeFromIzleznaFakturaEventHandler(object source, EscapeFromIzleznaFakturaEventArgs arg);
	public delegate void ClosePnlEventHandler(object sender, ClosePnlEventArgs arg);

	public class EscapeFromIzleznaFakturaEventArgs : System.EventArgs
	{
		public EscapeFromIzleznaFakturaEventArgs()
		{
		}
	}

	public class ClosePnlEventArgs : System.EventArgs
	{
	}

	#endregion #####
}
