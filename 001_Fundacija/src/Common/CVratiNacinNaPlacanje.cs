using Accounting;

namespace evveVio.Common
{
	/// <summary>
	/// Nacinite na placanje od tabelata Placanje.
	/// </summary>
	public class CVratiNacinNaPlacanje
	{
		/// <summary>Sifrata na osnovniot nacin na placanje (Osnovno = 'D') vo Opis.</summary>
		public CSuccesfullNajde FindDefaultPlacanje()
		{
			return CSuccesfullNajde.Najdi("SELECT Placanje FROM Placanje WHERE Osnovno = 'D'");
		}

		/// <summary>Imeto na nacinot na placanje so sifrata vo Opis.</summary>
		public CSuccesfullNajde FindPlacanje(string sifra)
		{
			return CSuccesfullNajde.Najdi("SELECT PlacanjeIme FROM Placanje WHERE Placanje = @p0", sifra.Trim());
		}
	}
}
