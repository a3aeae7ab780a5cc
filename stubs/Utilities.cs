// Stand-in for DotNetNuke: markup cleaning, the host's exception log and the namespaces the module imports.
namespace DotNetNuke.Common.Utilities
{
	using System.Text.RegularExpressions;

	public static class HtmlUtils
	{
		/// <summary>Strips the tags from html and, when asked, its punctuation.</summary>
		public static string Clean(string html, bool removePunctuation)
		{
			html = Regex.Replace(html, "<[^>]*>", " ");
			if (removePunctuation)
				html = Regex.Replace(html, @"\p{P}", "");
			return html;
		}
	}
}

namespace DotNetNuke.Services.Exceptions
{
	using System;
	using System.IO;
	using System.Web.Hosting;

	public static class Exceptions
	{
		/// <summary>Appends the exception, its user and portal to ~/App_Data/EventLog.txt.</summary>
		public static void LogException(Exception exc, string source, int userId, int portalId)
		{
			string path = HostingEnvironment.MapPath("~/App_Data/EventLog.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// This stub writes a text file, where DNN writes to its event log.
			File.AppendAllText(path, string.Format("{0:u} {1} PortalId={2} UserId={3}: {4}{5}", DateTime.UtcNow, source, portalId, userId, exc, Environment.NewLine));
		}
	}
}

namespace DotNetNuke.Entities.Modules.Actions { internal class Placeholder { } }
namespace DotNetNuke.Services.FileSystem { internal class Placeholder { } }
namespace DotNetNuke.Services.Mail { internal class Placeholder { } }
namespace DotNetNuke.UI.UserControls { internal class Placeholder { } }
namespace DotNetNuke.Security { internal class Placeholder { } }
