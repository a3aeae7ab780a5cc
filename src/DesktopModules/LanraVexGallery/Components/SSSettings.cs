/*
 * Holds each module setting as a raw string field, with no parsing or defaults, so a key that was
 * never set stays null and readers must convert numbers and flags themselves and handle null.
 */
namespace LanraVex.Modules.LanraVexGallery
{
	/// <summary>
	/// The settings of a module, as read from its settings file.
	/// </summary>
	public class SSSettings
	{
		/// <summary>
		/// DataAcess takes the gallery as an int, so this text must be parsed before a query.
		/// </summary>
		public string GalleryID;
		public string DisplayType;
		public string RandomizeMedia;
		public string IntegrateBlog;
		public string QueryString;
		/// <summary>
		/// DataAcess.GetOnlyImages takes a sort column name, which it lowercases and quotes as an
		/// identifier, and a direction where only DESC in any case sorts descending; these two
		/// fields have those parameters' names.
		/// </summary>
		public string MediaSorting;
		public string MediaSortingAscType;
		public string SSImageHeight;
		public string SSImageWidth;
		public string SSAutoSlide;
		public string SSAutoSlidePause;
		public string SSAutoSlideRandom;
		public string SliderTransition;
		public string SSAutoStartRandom;
		public string SSCSSFile;
		public string ShowMediaTitle;
		public string ShowMediaDescription;
		public string LightboxTitle;
		public string LightboxDescription;
		public string SliderEffect;
		public string PagingVisible;
		public string OpenMediaUrl;
		public string NewWindow;
		public string TooltipPosition;
		public string TargetPosition;
		public string ShowEffect;
		public string ShowEffectDuration;
		public string HideEffect;
		public string HideEffectDuration;
		public string TooltipBorder;
		public string TooltipRadius;
		public string TooltipTheme;
		public string EnableWebpImages;
		public string ShowToolTips;
		public string FixedResponsiveLayoutTypeSelect;
		public string CSSThemeDisplayStyle;
	}
}
