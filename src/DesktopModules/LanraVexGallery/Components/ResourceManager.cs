/*
 * Adds stylesheet links to the page header and script includes through ClientScript, with the path
 * as the key, so a path registered more than once on the same Page is emitted once.
 */
namespace LanraVex.Modules.LanraVexGallery
{
	using System.Web.UI;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Puts the module's stylesheets and scripts on the page, each once.
	/// </summary>
	public class ResourceManager
	{
		private Page page;

		public ResourceManager(Page page)
		{
			this.page = page;
		}

		public void RegisterStyleSheet(string path)
		{
			// Page.Items belongs to the Page, so this check also catches a path already added by
			// another ResourceManager on it.
			if (page.Items[path] != null)
				return;
			page.Items[path] = path;
			HtmlLink link = new HtmlLink();
			link.Href = path;
			link.Attributes["rel"] = "stylesheet";
			page.Header.Controls.Add(link);
		}

		public void RegisterScript(string path)
		{
			page.ClientScript.RegisterClientScriptInclude(typeof(ResourceManager), path, path);
		}
	}
}
