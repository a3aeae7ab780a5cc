namespace LanraVex.Modules.LanraVexGallery
{
	using System;
	using System.Configuration;
	using System.Data;
	using Npgsql;
	using DotNetNuke.Entities.Portals;
	using DotNetNuke.Services.Exceptions;

	/// <summary>
	/// The module's constants and its access to the gallery's data.
	/// </summary>
	public class DataAcess
	{
		public const string QUOTE = "\"";
		public const string BR = "<br />";
		public const string SLASH = "/";
		public const string APPNAME = "LanraVexGallery";
		public const string UNDERSCORE = "_";
		public const string PATH = "/Controls/ImageSlider/";
		public const string CONFIGURATION = "/App_LocalResources/Settings.ascx.resx";
		/// <summary>
		/// {0} is a folder and {1} the module id, so module 6 reads Settings/Settings_6.xml.
		/// </summary>
		public const string CONFIGURATION_FORMAT = "{0}/Settings/Settings_{1}.xml";
		/// <summary>
		/// This starts after the opening bracket: edsJquery.jQVersion + "(" + this gives
		/// jQuery(document).ready(function(.
		/// </summary>
		public const string DOCUMENTREADY = "document).ready(function(";

		/// <summary>
		/// Gets the pictures of a gallery, in the slider's order, without localized content.
		/// </summary>
		public static DataSet GetOnlyRandomImagesFromGallerySorting(int GalleryID, bool Randomize, string MediaSorting, string MediaSortingAscType)
		{
			// A portal of -1 turns off the portal check in GetOnlyImages, so the gallery is
			// matched in any portal.
			return GetOnlyImages(-1, GalleryID, Randomize, MediaSorting, MediaSortingAscType, "");
		}

		/// <summary>
		/// Gets the pictures of a portal's gallery, ordered by the column MediaSorting (ASC or DESC) or at random,
		/// with the title and description in Locale where the picture has them.
		/// </summary>
		public static DataSet GetOnlyImages(int PortalID, int GalleryID, bool Randomize, string MediaSorting, string MediaSortingAscType, string Locale)
		{
			// The column name is lowercased and quoted, so it must name an existing lowercase
			// column. Only DESC, in any case, sorts descending; any other value sorts ascending. A
			// null MediaSorting or MediaSortingAscType throws unless Randomize is set.
			string order = Randomize ? "random()" : new NpgsqlCommandBuilder().QuoteIdentifier(MediaSorting.ToLower()) + (MediaSortingAscType.ToUpper() == "DESC" ? " DESC" : " ASC");
			// The trailing pictureid gives rows with equal sort values a fixed order. COALESCE
			// works per column, so a locale row with only a title keeps the default description.
			return Select("SELECT p.pictureid, p.filename, p.fileurl, p.mediaurl, COALESCE(l.title, p.title) AS title, COALESCE(l.description, p.description) AS description" +
				" FROM lvg_picture p JOIN lvg_gallery g ON g.galleryid = p.galleryid LEFT JOIN lvg_picture_locale l ON l.pictureid = p.pictureid AND l.locale = @locale" +
				" WHERE p.galleryid = @gallery AND (@portal < 0 OR g.portalid = @portal) ORDER BY " + order + ", p.pictureid",
				new NpgsqlParameter("portal", PortalID), new NpgsqlParameter("gallery", GalleryID), new NpgsqlParameter("locale", Locale ?? ""));
		}

		/// <summary>
		/// Gets the integration mapping of a module: IntegrationID, PortalID, ModuleID, EntryID, GalleryID.
		/// </summary>
		public static DataSet GetIntegration(int PortalID, int ModuleID, int EntryID)
		{
			return Select("SELECT integrationid, portalid, moduleid, entryid, galleryid FROM lvg_integration WHERE portalid = @portal AND moduleid = @module AND entryid = @entry",
				new NpgsqlParameter("portal", PortalID), new NpgsqlParameter("module", ModuleID), new NpgsqlParameter("entry", EntryID));
		}

		/// <summary>
		/// Fill opens and closes the connection itself. If no connection string is named APPNAME,
		/// this throws a NullReferenceException.
		/// </summary>
		private static DataSet Select(string sql, params NpgsqlParameter[] parameters)
		{
			using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings[APPNAME].ConnectionString))
			using (var command = new NpgsqlCommand(sql, connection))
			{
				command.Parameters.AddRange(parameters);
				DataSet ds = new DataSet();
				new NpgsqlDataAdapter(command).Fill(ds);
				return ds;
			}
		}

		/// <summary>
		/// Hands the exception to the host's log with the user and the portal.
		/// </summary>
		public static void LogException(Exception ex, string source, int userId, PortalSettings portalSettings)
		{
			// portalSettings must not be null.
			Exceptions.LogException(ex, source, userId, portalSettings.PortalId);
		}
	}
}
