using System;
using System.Drawing;
using System.IO;

namespace evveVio.Base
{
	public static class ResourceHelper
	{
		/// <summary>
		/// Slika vgradena vo sklopot na tipot pod celosnoto ime; null ako ja nema.
		/// </summary>
		public static Image GetManifestResourceImage(Type type, string resourceName)
		{
			Stream stream = type.Assembly.GetManifestResourceStream(resourceName);
			return stream == null ? null : Image.FromStream(stream);
		}
	}
}
