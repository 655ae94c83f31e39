/*
 * Declares the delegate signatures for the sale screen's events. Each takes the raising object and
 * an event-args instance of the matching type, and ctrlVkupnaSuma raises its close and exit-or-new
 * events through two of them.
 */
using System.Windows.Forms;


namespace evveVio.Maloprodazba.Prodazba
{
	public delegate void MoveInAllProizvodiEventHandler(object sender, MoveInAllProizvodiEventArgs arg);	
	public delegate void ExitFromProdazbaEventHandler(object sender, ExitFromProdazbaEventArgs arg);	
	public delegate void SelectFromAllProizvodiEventHandler(object sender, SelectFromAllProizvodiEventArgs arg);
	public delegate void CloseVkupenIznosEventHandler(object sender, CloseVkupenIznosEventArgs arg);
	public delegate void EscapeFromProizvodiEventHandler(object sender, EscapeFromProizvodiEventArgs arg);
    public delegate void ExitAppORNewProdazbaEventHandler(object sender, ExitAppORNewProdazbaEventArgs arg);
	public delegate void NewProizvodEventHandler(object sender, NewProizvodEventArgs arg);

	
}
