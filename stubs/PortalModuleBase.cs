// Stand-in for DotNetNuke: the base of a module control, as the host hands it its module and portal.
namespace DotNetNuke.Entities.Modules
{
	using DotNetNuke.Entities.Portals;

	public class PortalModuleBase : System.Web.UI.UserControl
	{
		public int ModuleId { get; set; }
		public PortalSettings PortalSettings { get; set; }
		public int PortalId { get { return PortalSettings.PortalId; } }
		// the visitor is never signed in here
		public int UserId { get { return -1; } }
		public string ControlPath { get { return TemplateSourceDirectory + "/"; } }
	}
}

namespace DotNetNuke.Entities.Portals
{
	public class PortalSettings
	{
		public int PortalId { get; set; }
		public string HomeDirectory { get; set; }
		public string DefaultLanguage { get; set; }
	}
}

namespace ASP
{
	// Stand-in for the host site's compiled Global.asax.
	public class global_asax : System.Web.HttpApplication
	{
	}
}
