namespace evveVio.Common
{
	/// <summary>Iznos so bukvi; panelot za izlezni fakturi go drzi objektot.</summary>
	public class CSoBukvi
	{
	}
}
