// Stand-in for the ObjectX framework (services, localisation, licence manager).
// Only the members that the program calls; the real framework is not available.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ObjectX.Core.Services
{
	/// <summary>Service locator: services registered by type at the program's start.</summary>
	public class ServiceManager : IServiceProvider
	{
		private Dictionary<Type, object> m_services = new Dictionary<Type, object>();

		public void AddService(Type serviceType, object service)
		{
			m_services[serviceType] = service;
		}

		public object GetService(Type serviceType)
		{
			object service;
			return m_services.TryGetValue(serviceType, out service) ? service : null;
		}
	}
}

namespace ObjectX.Services
{
	public static class oXServices
	{
		private static ObjectX.Core.Services.ServiceManager m_services = new ObjectX.Core.Services.ServiceManager();

		public static ObjectX.Core.Services.ServiceManager Services
		{
			get { return m_services; }
		}
	}
}

namespace ObjectX.IServices
{
	public interface ILanguageService
	{
		string GetString(string key);
	}

	/// <summary>ILanguageService over the static Lang texts.</summary>
	public class LanguageService : ILanguageService
	{
		public string GetString(string key)
		{
			return MultiLang.Lang.GetString(key);
		}
	}
}

namespace ObjectX.IServices.MultiLang
{
	/// <summary>Texts from the key=text file Jazik.txt beside the program; a key without text returns the key.</summary>
	public static class Lang
	{
		private static Dictionary<string, string> m_texts;

		public static string GetString(string key)
		{
			if (m_texts == null)
			{
				Dictionary<string, string> texts = new Dictionary<string, string>();
				string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jazik.txt");
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
					{
						int i = line.IndexOf('=');
						if (i > 0) texts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Replace("\\n", "\n");
					}
				m_texts = texts;
			}
			string text;
			return key != null && m_texts.TryGetValue(key, out text) ? text : key;
		}
	}
}

namespace ObjectX.LicenseManager
{
	/// <summary>Licence server stand-in: it always refuses.</summary>
	public static class LicenseCheker
	{
		public static bool isLicense()
		{
			return false;
		}

		public static bool isLicenseEx()
		{
			return false;
		}
	}
}
