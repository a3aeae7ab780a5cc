<%@ Page Language="C#" EnableViewState="false" %>
<%@ Import Namespace="DotNetNuke.Entities.Modules" %>
<%@ Import Namespace="DotNetNuke.Entities.Portals" %>
<script runat="server">
	// Does the host's part: loads the module that ?mid= names (1 by default) with the portal's settings.
	protected void Page_Init(object sender, EventArgs e)
	{
		PortalModuleBase module = (PortalModuleBase)LoadControl("~/DesktopModules/LanraVexGallery/Controls/ImageSlider/ImageSliderOne.ascx");
		module.ModuleId = Convert.ToInt32(Request.QueryString["mid"] ?? "1");
		module.ID = "ctr" + module.ModuleId;
		module.PortalSettings = new PortalSettings { PortalId = 0, HomeDirectory = "/Portals/0/", DefaultLanguage = "en-US" };
		ContentPane.Controls.Add(module);
	}
</script>
<!DOCTYPE html>
<html>
<head runat="server">
	<title>LanraVexGallery example</title>
	<link rel="icon" href="data:," />
	<script type="text/javascript" src="/Resources/Shared/Scripts/jquery/jquery.min.js"></script>
</head>
<body>
	<form runat="server">
		<div id="ContentPane" runat="server"></div>
	</form>
</body>
</html>
