namespace LanraVex.Modules.LanraVexGallery
{
	/// <summary>
	/// The name of the page's jQuery object.
	/// </summary>
	public class edsJquery
	{
		/// <summary>
		/// The page's jQuery object name, written before "(" + DataAcess.DOCUMENTREADY.
		/// </summary>
		public const string jQVersion = "jQuery";
	}
}
