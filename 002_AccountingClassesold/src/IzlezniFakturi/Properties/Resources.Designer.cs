namespace evveVio.IzlezniFakturi.Properties
{
	/// <summary>
	/// Slikite od Resources.resx (strelkite na kopcinjata za stavkite na fakturata).
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("evveVio.IzlezniFakturi.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static System.Drawing.Bitmap oX_strelka_isklucci1
		{
			get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("oX_strelka_isklucci1"))); }
		}

		internal static System.Drawing.Bitmap oX_strelka_nadolu1
		{
			get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("oX_strelka_nadolu1"))); }
		}

		internal static System.Drawing.Bitmap oX_strelka_nagore1
		{
			get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("oX_strelka_nagore1"))); }
		}
	}
}
