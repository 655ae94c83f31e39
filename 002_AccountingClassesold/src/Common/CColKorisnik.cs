namespace evveVio.Common
{
	/// <summary>Korisnicite na programata (firmata); panelot za izlezni fakturi ja drzi kolekcijata.</summary>
	public class CColKorisnik
	{
	}
}
