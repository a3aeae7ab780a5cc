// Stand-in for DotNetNuke: resource strings and the portal's languages, from the site's own files.
namespace DotNetNuke.Services.Localization
{
	using System.Configuration;
	using System.Globalization;
	using System.Linq;
	using System.Web;
	using System.Web.Hosting;
	using System.Xml;
	using DotNetNuke.Entities.Portals;

	public static class Localization
	{
		/// <summary>The value of the data entry named key in the resource file (a .resx path).</summary>
		public static string GetString(string key, string resourceFile)
		{
			var doc = new XmlDocument();
			doc.Load(HostingEnvironment.MapPath(resourceFile));
			foreach (XmlElement data in doc.GetElementsByTagName("data"))
			{
				if (data.GetAttribute("name") == key)
					return data["value"].InnerText;
			}
			return null;
		}

		/// <summary>The active languages of the portal, from the appSetting ActiveLanguages.</summary>
		private static string[] ActiveLanguages()
		{
			return (ConfigurationManager.AppSettings["ActiveLanguages"] ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// portalId is ignored here; DNN counts the languages enabled for that portal.
		/// </summary>
		public static int ActiveLanguagesByPortalID(int portalId)
		{
			return ActiveLanguages().Length;
		}

		/// <summary>The page's language: ?language= when it is active, else the portal's default.</summary>
		public static CultureInfo GetPageLocale(PortalSettings portalSettings)
		{
			string language = HttpContext.Current.Request.QueryString["language"];
			if (language == null || !ActiveLanguages().Contains(language))
				language = portalSettings.DefaultLanguage;
			return new CultureInfo(language);
		}
	}
}
