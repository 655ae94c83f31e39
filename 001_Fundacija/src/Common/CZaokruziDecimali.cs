using System;

namespace evveVio.Common
{
	public class CZaokruziDecimali
	{
		/// <summary>Iznosot zaokruzen na dve decimali (polovina nagore).</summary>
		public float ZaokruziNaDveDecimali(float iznos)
		{
			return (float)Math.Round((decimal)iznos, 2, MidpointRounding.AwayFromZero);
		}
	}
}
