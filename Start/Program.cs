using System;
using System.Windows.Forms;
using evveVio.Base;
using ObjectX.IServices;
using ObjectX.Services;

namespace Smetkovodstvo
{
	public static class Program
	{
		/// <summary>
		/// Gi registrira uslugite (konfiguracija, jazik) i go otvora glavniot prozorec.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			RegistrirajUslugi();
			Application.EnableVisualStyles();
			Application.Run(new frmGlaven());
		}

		public static void RegistrirajUslugi()
		{
			oXServices.Services.AddService(typeof(IConfigFunction), new CConfigFunction());
			oXServices.Services.AddService(typeof(ILanguageService), new LanguageService());
		}
	}
}
