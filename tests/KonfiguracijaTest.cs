/*
 * Checks that a new database gets its configuration defaults through the IConfigFunction service:
 * the domestic currency, price decimals as an int, and the fiscal folder path. An unknown key
 * yields null.
 */
using evveVio.Base;
using ObjectX.Services;
using Xunit;

namespace Smetkovodstvo.Tests
{
	public class KonfiguracijaTest : TestBaza
	{
		[Fact]
		public void NovaBazaGiDobivaPocetnitePodatociNaKonfiguracijata()
		{
			IConfigFunction konfiguracija = (IConfigFunction)oXServices.Services.GetService(typeof(IConfigFunction));

			Assert.Equal("ДЕН", konfiguracija.GetConfig("DOMASNA_VALUTA").Vrednost);
			Assert.Equal(2, (int)konfiguracija.GetConfig("CENA_DECIMALNI_MESTA").ObjectVrednost);
			Assert.Equal(FiskalenFolder, konfiguracija.GetConfig("FISCPATH").Vrednost);
			Assert.Null(konfiguracija.GetConfig("NEMA_TAKOV_KLUC"));
		}
	}
}
