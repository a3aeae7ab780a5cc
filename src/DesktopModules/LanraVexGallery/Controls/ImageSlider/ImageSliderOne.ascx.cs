/*
 * Builds a per-module image slider from an XML settings file whose path comes from the control
 * path and module ID. Page_Load reads that file into the shared SSSettings object, optionally
 * swaps the gallery through a query-string lookup, fills the image data source parameters, builds
 * HTML fragments for the chosen theme and layout, and binds the repeater. The protected helper
 * methods turn each image's title, description, file name and URL into markup and read the same
 * settings, so their output depends on Page_Load having run first. OnPreRender then registers
 * stylesheets and scripts chosen by the theme and tooltip settings.
 */
namespace LanraVex.Modules.LanraVexGallery
{
	using System;
	using System.Linq;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;
	using System.Xml;
	using System.IO;
	using System.Globalization;
	using System.Security.Cryptography;
	using System.Text;
    using System.Reflection;

    using DotNetNuke;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Entities.Modules.Actions;
    using DotNetNuke.Services.Exceptions;
    using DotNetNuke.Services.Localization;
    using DotNetNuke.Services.FileSystem;
    using DotNetNuke.Services.Mail;
    using DotNetNuke.UI.UserControls;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Security;

	/// <summary>
	/// Module control whose public string fields carry HTML fragments and script values computed in
	/// Page_Load.
	/// </summary>
	public class DesktopModules_LanraVexGallery_Controls_ImageSliderOneControl : PortalModuleBase
	{
        /// <summary>
        /// Server controls declared here so code-behind can hide the slider, write the script
        /// literal and set data source parameters.
        /// </summary>
        protected Repeater repImageSlider;
        protected HtmlGenericControl ImageSliderOne;
        protected Literal ltOpenImage;
        protected ObjectDataSource odsIntegrate;
        protected ObjectDataSource odsGetOnlyImages;

        /// <summary>
        /// Wrapper markup for the classic theme; cleared again when the layout is responsive.
        /// </summary>
        public string classicCloseDiv;
        public string classicOpenDiv;
        public string classicStyleMargin;
        /// <summary>
        /// Folder prefix of the CSS file setting, taken up to the first slash, e.g.
        /// "dark/slider.css" gives "dark". The setting must contain a slash or Substring throws and
        /// the outer catch in Page_Load logs it.
        /// </summary>
        public string isCssClass;
        public string ModulNr;
        /// <summary>
        /// Inline size style for each slide: fixed pixels for the fixed layout, a max-width rule
        /// for the responsive one.
        /// </summary>
        public string imageItemstyle;
        /// <summary>
        /// slideBorder is an inline border style for classic, empty otherwise; slideBorder2 is an
        /// opening div whose class names the nivo theme.
        /// </summary>
        public string slideBorder;
        public string slideBorder2;
        /// <summary>
        /// Fixed width and height style for non-classic themes; emptied for classic and for
        /// responsive layout.
        /// </summary>
        public string nivoTheme = string.Empty;
        /// <summary>
        /// Stays empty unless a random start or a ppk query value sets a slide index.
        /// </summary>
        public string SliderStart = "";
        /// <summary>
        /// Sent as the locale parameter of the image query; replaced by the page culture name only
        /// on multi-language portals whose page culture differs from the default language.
        /// </summary>
        public string localecode = "s";
        /// <summary>
        /// jQuery function name emitted into the ppk script; set again in OnPreRender.
        /// </summary>
        public string jQuery = edsJquery.jQVersion;
	    /// <summary>
	    /// Shared settings filled by Page_Load and read by every helper and by OnPreRender.
	    /// </summary>
	    public SSSettings myappSettings = new SSSettings();

	    //private declarations
        private bool boolUseLocaleContent;
        /// <summary>
        /// True only when EnableWebpImages is "true" and the request Accept types list
        /// "image/webp"; switches GetThumbPath to .webp names.
        /// </summary>
        private bool WebpBrowserSupport;

        #region Extended Classes

        /// <summary>
        /// Gets the profile.
        /// </summary>
        /// <value>The profile.</value>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // Hides the base Profile member with a typed cast of the request profile.
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        /// <summary>
        /// Gets the application instance.
        /// </summary>
        /// <value>The application instance.</value>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                // Casts the running HttpApplication to the site's global application type.
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        #endregion
        /// <summary>
        /// Creates the image slider TD.
        /// </summary>
        /// <param name="oTitle">The o title.</param>
        /// <param name="oDescription">The o description.</param>
        /// <param name="oPictureID">The o picture ID.</param>
        /// <returns></returns>
        protected string ImageSliderTD(object oTitle, object oDescription, object oPictureID)
        {
            // Returns empty text when neither title nor description is enabled or both are empty;
            // the checks compare against lowercase "true" only.
            string strReturn = "";
            
            if (myappSettings.ShowMediaTitle == "true" && !String.IsNullOrEmpty(oTitle.ToString()))
            {
                strReturn += "<div class=\"innerimage-title\">" + oTitle.ToString() + "</div>";
            }

            if (myappSettings.ShowMediaDescription == "true" && !String.IsNullOrEmpty(oDescription.ToString()))
            {
                // Each DataAcess.QUOTE in the description is replaced by DataAcess.BR before it is
                // wrapped in its div.
                strReturn += "<div class=\"innerimage-description\">" + oDescription.ToString().Replace(DataAcess.QUOTE, DataAcess.BR) + "</div>";
            }

            return strReturn;
        }
        /// <summary>
        /// Links the or lightbox.
        /// </summary>
        /// <param name="oFilename">The o filename.</param>
        /// <param name="oMediaUrl">The o media URL.</param>
        /// <param name="oPictureID">The o picture ID.</param>
        /// <returns></returns>
        protected string LinkOrLightbox(object oFilename, object oMediaUrl, object oPictureID)
        {
            // Link target: "#nolink" when there is no file name, the file name otherwise, or the
            // media URL when OpenMediaUrl is "true" and a URL exists. The URL is only considered
            // when a file name is present.
            string strReturn = "#nolink";

            if (oFilename != null && oFilename != DBNull.Value)
            {
                strReturn = oFilename.ToString();
                // Returns early so the media URL wins over the file name.
                if (myappSettings.OpenMediaUrl == "true" && oMediaUrl != null && oMediaUrl != DBNull.Value)
                    return oMediaUrl.ToString();
            }
            return strReturn;
        }
        /// <summary>
        /// RelLinks this instance.
        /// </summary>
        /// <returns></returns>
        protected string RelLink()
        {
            string strReturn = "";
            // Groups the module's images into one lightbox set, e.g. module 42 gives
            // "lightbox[42]". Only the exact value "false" produces it; any other or unset value
            // gives an empty string.
            if (myappSettings.OpenMediaUrl == "false")
                strReturn = "lightbox[" + this.ModuleId.ToString() + "]";
            return strReturn;
        }
        /// <summary>
        /// Targets the win.
        /// </summary>
        /// <returns></returns>
        protected string TargetWin()
        {
            string strTargetWin = "";

            // The value "false" yields target="_blank" and every other value yields
            // target="_self".
            if (myappSettings.NewWindow == "false")
            {
                strTargetWin = " target=\"_blank\"";
            }
            else
            {
                strTargetWin = " target=\"_self\"";
            }

            return strTargetWin;
        }
        /// <summary>
        /// Gets the thumb path.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        protected string GetThumbPath(object o)
        {
            string strReturn = "";
            if (o != null && o != DBNull.Value)
            {
                // Path is HomeDirectory, APPNAME and module ID joined by SLASH, then DisplayType
                // and UNDERSCORE before the file name. With WebP support the extension is swapped,
                // e.g. "photo.jpg" becomes "photo.webp"; otherwise the stored name is used
                // unchanged. Null or DBNull gives an empty string.
                if (WebpBrowserSupport)
                    strReturn = PortalSettings.HomeDirectory.ToString() + DataAcess.SLASH + DataAcess.APPNAME + DataAcess.SLASH + this.ModuleId.ToString() + DataAcess.SLASH + myappSettings.DisplayType + DataAcess.UNDERSCORE + System.IO.Path.GetFileNameWithoutExtension(o.ToString()) + ".webp";
                else
                    strReturn = PortalSettings.HomeDirectory.ToString() + DataAcess.SLASH + DataAcess.APPNAME + DataAcess.SLASH + this.ModuleId.ToString() + DataAcess.SLASH + myappSettings.DisplayType + DataAcess.UNDERSCORE + o.ToString();
            }
            return strReturn;
        }
        /// <summary>
        /// Gets the lightbox description.
        /// </summary>
        /// <param name="Descp">The descp.</param>
        /// <param name="oPictureID">The o picture ID.</param>
        /// <returns></returns>
        protected string GetLightboxDescription(object Descp, object oPictureID)
        {
            // Returns the description with QUOTE replaced by BR only when LightboxDescription is
            // exactly "true".
            if (myappSettings.LightboxDescription == "true")
                return Descp.ToString().Replace(DataAcess.QUOTE, DataAcess.BR);
            else
                return string.Empty;
        }
        /// <summary>
        /// Gets the alt.
        /// </summary>
        /// <param name="oTitle">The o title.</param>
        /// <param name="oPictureID">The o picture ID.</param>
        /// <returns></returns>
        protected string GetAlt(object oTitle, object oPictureID)
        {
            // Replaces QUOTE with BR, then strips markup with HtmlUtils.Clean and trims, e.g.
            // "<b>Sunset</b>" becomes alt="Sunset".
            string strAlt = DotNetNuke.Common.Utilities.HtmlUtils.Clean(oTitle.ToString().Replace(DataAcess.QUOTE, DataAcess.BR), true).Trim();
            // Blank or whitespace-only results fall back to alt="#" so the attribute is never
            // empty.
            if (String.IsNullOrWhiteSpace(strAlt))
                return "alt=\"#\"";
            else
                return "alt=\"" + strAlt + "\"";
        }

        #region Event Handlers
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(Object sender, System.EventArgs e)
        {
            try
            {
                // Module-specific script object name, e.g. module 42 gives "nr42"; used in the ppk
                // script below.
                ModulNr = "nr" + this.ModuleId.ToString();
                string settingsFileName = this.ControlPath.Replace(DataAcess.PATH, DataAcess.CONFIGURATION);

                var xmlDoc = new XmlDocument();
                // With no resolver set, the load does not fetch external DTDs or entities
                // referenced by the file.
                xmlDoc.XmlResolver = null;
                // The settings file is per module: the format combines the control folder (PATH
                // removed) with ModuleId.
                xmlDoc.Load(Server.MapPath(string.Format(DataAcess.CONFIGURATION_FORMAT, this.ControlPath.Replace(DataAcess.PATH, ""), this.ModuleId)));
                XmlNode node = xmlDoc.DocumentElement;

                bool notActive = false;

                // NotActive is optional; missing, empty or unparsable values leave notActive
                // false.
                if (node.SelectSingleNode("/settings/NotActive") != null && node.SelectSingleNode("/settings/NotActive").HasChildNodes)
                    Boolean.TryParse(node.SelectSingleNode("/settings/NotActive").ChildNodes[0].Value, out notActive);

                // Hides the slider and shows a localized message, but reading continues, so the
                // settings still feed OnPreRender.
                if (notActive)
                {
                    ImageSliderOne.Visible = false;
                    ltOpenImage.Text = Localization.GetString("/settings/NotActive", settingsFileName);
                }

                // general settings
                myappSettings.GalleryID = node.SelectSingleNode("/settings/GalleryID").ChildNodes[0].Value.ToString();

                myappSettings.DisplayType = node.SelectSingleNode("/settings/DisplayType").ChildNodes[0].Value.ToString();
                myappSettings.LightboxTitle = node.SelectSingleNode("/settings/LightboxTitle").ChildNodes[0].Value.ToString().ToLower();
                // Randomize is optional; any failure reading it gives "false".
                try
                {
                    myappSettings.RandomizeMedia = node.SelectSingleNode("/settings/Randomize").ChildNodes[0].Value.ToString();
                }
                catch (Exception)
                {
                    myappSettings.RandomizeMedia = "false";
                }
                myappSettings.IntegrateBlog = node.SelectSingleNode("/settings/IntegrateBlog").ChildNodes[0].Value.ToString();
                // Blog integration forces DisplayType to "s" first, so the slider branch still
                // runs even when the lookup below finds no row.
                if (myappSettings.IntegrateBlog == "true")
                {
                    myappSettings.QueryString = node.SelectSingleNode("/settings/QueryString").ChildNodes[0].Value.ToString();
                    // QueryString holds the name of the URL parameter whose value selects the
                    // gallery.
                    myappSettings.DisplayType = "s";
                    // if query string is not null, display gallery items
                    if (Request.QueryString[myappSettings.QueryString] != null)
                    {
                        // An unattached GridView is bound only to run odsIntegrate's select with
                        // portal, module and query value, then to read its rows.
                        GridView gridView = new GridView();
                        gridView.DataSource = odsIntegrate;
                        odsIntegrate.SelectParameters[0].DefaultValue = this.PortalId.ToString();
                        odsIntegrate.SelectParameters[1].DefaultValue = this.ModuleId.ToString();
                        odsIntegrate.SelectParameters[2].DefaultValue = Request.QueryString[myappSettings.QueryString];
                        gridView.DataBind();
                        if (gridView.Rows.Count > 0)
                        {
                            // The fifth cell of the first row becomes the gallery ID, and
                            // DisplayType is restored from the file. With no rows, the configured
                            // gallery and "s" remain.
                            myappSettings.GalleryID = gridView.Rows[0].Cells[4].Text.ToString();
                            myappSettings.DisplayType = node.SelectSingleNode("/settings/DisplayType").ChildNodes[0].Value.ToString();
                        }
                    }
                    else
                    {
                        // Without the parameter the slider is hidden, yet DisplayType stays "s"
                        // and the slider settings below are still read.
                        ImageSliderOne.Visible = false;
                    }

                }

                // Sorting falls back to SortOrder ascending when either node is missing.
                try
                {
                    myappSettings.MediaSorting = node.SelectSingleNode("/settings/MediaSorting").ChildNodes[0].Value.ToString();
                }
                catch (Exception)
                {
                    myappSettings.MediaSorting = "SortOrder";
                }

                try
                {
                    myappSettings.MediaSortingAscType = node.SelectSingleNode("/settings/MediaSortingAscType").ChildNodes[0].Value.ToString();
                }
                catch (Exception)
                {
                    myappSettings.MediaSortingAscType = "ASC";
                }

                // slider settings
                if (myappSettings.DisplayType == "s")
                {
                    // Page culture is consulted only when the portal has more than one active
                    // language.
                    if (Localization.ActiveLanguagesByPortalID(this.PortalId) > 1)
                    {
                        CultureInfo ImgSliderLocale = Localization.GetPageLocale(this.PortalSettings); // Get current Locale
                        if (ImgSliderLocale != null && ImgSliderLocale.Name != this.PortalSettings.DefaultLanguage)
                        {
                            boolUseLocaleContent = true;
                            localecode = ImgSliderLocale.Name;
                        }
                    }


                    // Parameters are filled by index: portal, gallery, randomize flag, sort
                    // column, sort direction, locale. They are set before the repeater's DataBind
                    // further down.
                    odsGetOnlyImages.SelectParameters[0].DefaultValue = this.PortalId.ToString();
                    odsGetOnlyImages.SelectParameters[1].DefaultValue = myappSettings.GalleryID;
                    odsGetOnlyImages.SelectParameters[2].DefaultValue = myappSettings.RandomizeMedia;
                    odsGetOnlyImages.SelectParameters[3].DefaultValue = myappSettings.MediaSorting;
                    odsGetOnlyImages.SelectParameters[4].DefaultValue = myappSettings.MediaSortingAscType;
                    odsGetOnlyImages.SelectParameters[5].DefaultValue = localecode;

                    myappSettings.SSImageHeight = node.SelectSingleNode("/settings/ImageHeight").ChildNodes[0].Value.ToString();
                    myappSettings.SSImageWidth = node.SelectSingleNode("/settings/ImageWidth").ChildNodes[0].Value.ToString();
                    myappSettings.SSAutoSlide = node.SelectSingleNode("/settings/AutoSlide").ChildNodes[0].Value.ToString();
                    myappSettings.SSAutoSlidePause = node.SelectSingleNode("/settings/AutoSlidePause").ChildNodes[0].Value.ToString();
                    myappSettings.SSAutoSlideRandom = node.SelectSingleNode("/settings/AutoSlideRandom").ChildNodes[0].Value.ToString();
                    myappSettings.SliderTransition = node.SelectSingleNode("/settings/RandomTransition").ChildNodes[0].Value.ToString();
                    myappSettings.SSAutoStartRandom = node.SelectSingleNode("/settings/AutoStartRandom").ChildNodes[0].Value.ToString();
                    myappSettings.SSCSSFile = node.SelectSingleNode("/settings/CSSFile").ChildNodes[0].Value.ToString();
                    myappSettings.ShowMediaTitle = node.SelectSingleNode("/settings/ShowMediaTitle").ChildNodes[0].Value.ToString();
                    myappSettings.ShowMediaDescription = node.SelectSingleNode("/settings/ShowMediaDescription").ChildNodes[0].Value.ToString();                    
                    myappSettings.LightboxDescription = node.SelectSingleNode("/settings/ShowMediaDescriptionInLightbox").ChildNodes[0].Value.ToString();
                    // Overwrites the lowercased LightboxTitle read earlier with the raw value.
                    myappSettings.LightboxTitle = node.SelectSingleNode("/settings/LightboxTitle").ChildNodes[0].Value.ToString();
                    myappSettings.SliderEffect = node.SelectSingleNode("/settings/SliderEffect").ChildNodes[0].Value.ToString();
                    myappSettings.PagingVisible = node.SelectSingleNode("/settings/PagingVisible").ChildNodes[0].Value.ToString().ToLower();

                    // If either node is missing, both OpenMediaUrl and NewWindow fall back to
                    // "false".
                    try
                    {
                        myappSettings.OpenMediaUrl = node.SelectSingleNode("/settings/OpenMediaUrl").ChildNodes[0].Value.ToString();
                        myappSettings.NewWindow = node.SelectSingleNode("/settings/NewWindow").ChildNodes[0].Value.ToString();
                    }
                    catch (Exception)
                    {
                        myappSettings.OpenMediaUrl = "false";
                        myappSettings.NewWindow = "false";
                    }

                    // Any missing tooltip node jumps to the catch, which also skips the WebP
                    // check, so WebpBrowserSupport stays false.
                    try
                    {
                        #region TooltipSettings
                        myappSettings.TooltipPosition = node.SelectSingleNode("/settings/TooltipPosition").ChildNodes[0].Value.ToString();
                        myappSettings.TargetPosition = node.SelectSingleNode("/settings/TargetPosition").ChildNodes[0].Value.ToString();
                        myappSettings.ShowEffect = node.SelectSingleNode("/settings/ShowEffect").ChildNodes[0].Value.ToString();
                        myappSettings.ShowEffectDuration = node.SelectSingleNode("/settings/ShowEffectDuration").ChildNodes[0].Value.ToString();
                        myappSettings.HideEffect = node.SelectSingleNode("/settings/HideEffect").ChildNodes[0].Value.ToString();
                        myappSettings.HideEffectDuration = node.SelectSingleNode("/settings/HideEffectDuration").ChildNodes[0].Value.ToString();
                        myappSettings.TooltipBorder = node.SelectSingleNode("/settings/TooltipBorder").ChildNodes[0].Value.ToString();
                        myappSettings.TooltipRadius = node.SelectSingleNode("/settings/TooltipRadius").ChildNodes[0].Value.ToString();
                        myappSettings.TooltipTheme = node.SelectSingleNode("/settings/TooltipTheme").ChildNodes[0].Value.ToString();

                        // Flags become object-literal text, e.g. "true" with duration "500" gives
                        // "{ effect: 'fadeIn', duration: 500 }"; other values use slideDown or
                        // slideUp.
                        if (myappSettings.ShowEffect == "true" || myappSettings.ShowEffect == "True")
                            myappSettings.ShowEffect = "{ effect: 'fadeIn', duration: " + myappSettings.ShowEffectDuration + " }";
                        else
                            myappSettings.ShowEffect = "{ effect: 'slideDown', duration: " + myappSettings.ShowEffectDuration + " }";
                        if (myappSettings.HideEffect == "true" || myappSettings.HideEffect == "True")
                            myappSettings.HideEffect = "{ effect: 'fadeOut', duration: " + myappSettings.HideEffectDuration + " }";
                        else
                            myappSettings.HideEffect = "{ effect: 'slideUp', duration: " + myappSettings.HideEffectDuration + " }";

                        // EnableWebpImages is optional and defaults to "false".
                        if (node.SelectSingleNode("/settings/EnableWebpImages") != null && node.SelectSingleNode("/settings/EnableWebpImages").HasChildNodes)
                            myappSettings.EnableWebpImages = node.SelectSingleNode("/settings/EnableWebpImages").ChildNodes[0].Value.ToString();
                        else
                            myappSettings.EnableWebpImages = "false";


                        // AcceptTypes can be null for some requests, so it is checked before
                        // Contains.
                        if (Request.AcceptTypes != null && myappSettings.EnableWebpImages=="true" && Request.AcceptTypes.Contains("image/webp"))
                        {
                            WebpBrowserSupport = true;
                        }

                        #endregion
                    }
                    catch (Exception)
                    {
                        // Defaults for all tooltip values; the effect strings are built here
                        // directly in their fade form.
                        myappSettings.TooltipPosition = "topLeft";
                        myappSettings.TargetPosition = "bottomLeft";
                        myappSettings.ShowEffect = "true";
                        myappSettings.ShowEffectDuration = "500";
                        myappSettings.HideEffect = "true";
                        myappSettings.HideEffectDuration = "500";
                        myappSettings.TooltipBorder = "1px solid #000000";
                        myappSettings.TooltipRadius = "0px";
                        myappSettings.TooltipTheme = "ui-tooltip-dark ui-tooltip-rounded";

                        myappSettings.ShowEffect = "{ effect: 'fadeIn', duration: " + myappSettings.ShowEffectDuration + " }";
                        myappSettings.HideEffect = "{ effect: 'fadeOut', duration: " + myappSettings.HideEffectDuration + " }";
                    }
                    // html/ css related settings
                    isCssClass = myappSettings.SSCSSFile.Substring(0, myappSettings.SSCSSFile.IndexOf("/"));

                    
                    // ShowToolTips defaults to "true", which makes OnPreRender register the
                    // tooltip assets.
                    try
                    {
                        myappSettings.ShowToolTips = node.SelectSingleNode("/settings/ShowToolTips").ChildNodes[0].Value.ToString();
                    }
                    catch (Exception)
                    {
                        myappSettings.ShowToolTips = "true";
                    }

                    // Layout type is lowercased; anything but "f" is treated as responsive further
                    // down.
                    if (node.SelectSingleNode("/settings/FixedResponsiveLayoutTypeSelect") != null && node.SelectSingleNode("/settings/FixedResponsiveLayoutTypeSelect").HasChildNodes)
                        myappSettings.FixedResponsiveLayoutTypeSelect = node.SelectSingleNode("/settings/FixedResponsiveLayoutTypeSelect").ChildNodes[0].Value.ToString().ToLower();
                    else
                        myappSettings.FixedResponsiveLayoutTypeSelect = "f";

                    if (node.SelectSingleNode("/settings/CSSThemeDisplayStyle") != null && node.SelectSingleNode("/settings/CSSThemeDisplayStyle").HasChildNodes)
                        myappSettings.CSSThemeDisplayStyle = node.SelectSingleNode("/settings/CSSThemeDisplayStyle").ChildNodes[0].Value.ToString();
                    else
                        myappSettings.CSSThemeDisplayStyle = "classic";

                    // Any value other than "classic" is treated as a nivo theme name.
                    if (myappSettings.CSSThemeDisplayStyle == "classic")
                    {
                        // Wrapper width adds 6 pixels for the 3px border on each side, e.g.
                        // ImageWidth "600" gives 606px. ImageWidth must parse as an integer here.
                        classicOpenDiv = "<div id=\"slider-image\" style=\"width:" + (Convert.ToInt32(myappSettings.SSImageWidth) + 6).ToString() + "px;\">";
                        classicCloseDiv = "</div>";

                        slideBorder = " style=\"border:3px solid #999999;border-right:none;margin:0px;\"";
                        slideBorder2 = "<div id=\"slider-border1_\" style=\"border:3px solid #999999; margin:0px;padding-top:5px;padding-bottom:5px;border-left:none;\">";
                        nivoTheme = "";

                        classicStyleMargin = "margin:15px;";
                    }
                    else
                    {
                        slideBorder = "";

                        slideBorder2 = "<div id=\"slider-border1_\" class=\"slider-border1";
                        // "nivoSlider3" is renamed to "nivoSlider2" in the shared settings, so
                        // OnPreRender also loads the nivoSlider2 stylesheet for it.
                        switch (myappSettings.CSSThemeDisplayStyle)
                        {
                            case "nivoSlider3":
                                myappSettings.CSSThemeDisplayStyle = "nivoSlider2";
                                slideBorder2 = slideBorder2 + " nivoSlider-theme-" + myappSettings.CSSThemeDisplayStyle + "\">";
                                break;
                            default:
                                slideBorder2 = slideBorder2 + " nivoSlider-theme-" + myappSettings.CSSThemeDisplayStyle + "\">";
                                break;

                        }
                        nivoTheme = "style=\"width:" + myappSettings.SSImageWidth + "px;height:" + myappSettings.SSImageHeight + "px;\"";
                    }

                    // Fixed layout sizes each slide in pixels from the configured width and
                    // height.
                    if (myappSettings.FixedResponsiveLayoutTypeSelect == "f")
                    {
                        imageItemstyle = "style=\"width:" + myappSettings.SSImageWidth + "px;height:" + myappSettings.SSImageHeight + "px;\"";
                    }
                    else
                    {
                        // Responsive layout lets images scale to their container and clears the
                        // fixed-size wrapper and theme style.
                        imageItemstyle = "style=\"width:1px;max-width:100%;height:auto;\"";
                        nivoTheme = "";
                        classicOpenDiv = classicCloseDiv = "";
                    }

                    // Binding happens after all settings and parameters are filled, so the item
                    // helpers see the final values.
                    repImageSlider.DataBind();
                    // Next(1, count) returns 1 to count - 1, e.g. 5 items give a start between 1
                    // and 4; with one item it returns 1.
                    if (myappSettings.SSAutoStartRandom == "true")
                    {
                        
                        System.Random rnd = new System.Random();
                        if (repImageSlider.Items.Count > 0)
                        {
                            SliderStart = rnd.Next(1, repImageSlider.Items.Count).ToString();
                        }
                    }

                    // if query string isset slider is clicked
                    if (Request.QueryString["ppk"] != null && Request.QueryString["mid"] != null )
                    {
                        // Only the module named by mid reacts, so other slider modules on the page
                        // ignore the ppk parameter.
                        if (Request.QueryString["mid"] == this.ModuleId.ToString())
                        {
                            // ppk must be an integer picture ID or the conversion throws and the
                            // outer catch logs it.
                            int myppkvalue = System.Convert.ToInt32(Request.QueryString["ppk"]);
                            DataSet ds = DataAcess.GetOnlyRandomImagesFromGallerySorting(System.Convert.ToInt32(myappSettings.GalleryID), System.Convert.ToBoolean(myappSettings.RandomizeMedia), myappSettings.MediaSorting, myappSettings.MediaSortingAscType);
                            // Setting PictureID as primary key lets Rows.Find look up the row by
                            // ID; the query uses the same gallery, randomize and sort settings as
                            // the slider.
                            ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns["PictureID"] };
                            // The row's position in the sorted table becomes the starting slide
                            // index.
                            int myGotoSlider = ds.Tables[0].Rows.IndexOf(ds.Tables[0].Rows.Find(myppkvalue));
                            SliderStart = myGotoSlider.ToString();
                            ds.Dispose();

                            StringBuilder sb = new StringBuilder();
                            // Emits a document-ready script that opens the lightbox for the
                            // requested picture through the module's script object.
                            sb.Append("<script type=\"text/javascript\">");
                            sb.Append(jQuery + "(" + DataAcess.DOCUMENTREADY + ")");
                            sb.Append("{" + ModulNr + ".sliderlightbox(" + Request.QueryString["ppk"] + "); });");
                            sb.Append("</script>");
                            sb.Append("<!-- start: ImageSliderOnejs.ascx -->");
                            ltOpenImage.Text = sb.ToString();
                        }
                    }
                } // display type : slider
                else
                {
                    ImageSliderOne.Visible = false;
                }
            }
            catch (Exception ex)
            {
                //Handle the error
                DataAcess.LogException(ex, "Module", this.UserId, this.PortalSettings);
            }
        }

        
        /// <summary>
        /// OnPreRender includes Resource Manager to include CSS and JS-files
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            // Asset choice depends on the settings Page_Load filled; if Page_Load stopped earlier,
            // CSSThemeDisplayStyle is unset and the else branch runs.
            ResourceManager rManager = new ResourceManager(this.Page);

            // Classic uses one stylesheet; other themes load prettyPhoto plus the theme's own file
            // at themes/name/name.css.
            if (myappSettings.CSSThemeDisplayStyle == "classic")
                rManager.RegisterStyleSheet(this.ControlPath.Replace(DataAcess.PATH, "") + "/resources/ImageSlider.css");
            else
            {
                rManager.RegisterStyleSheet(this.ControlPath.Replace(DataAcess.PATH, "") + "/resources/prettyPhoto.css");
                rManager.RegisterStyleSheet(this.ControlPath.Replace(DataAcess.PATH, "") + "/resources/themes/" + myappSettings.CSSThemeDisplayStyle + DataAcess.SLASH + myappSettings.CSSThemeDisplayStyle + ".css");
            }
            // The slider script is registered for every theme.
            rManager.RegisterScript(this.ControlPath.Replace(DataAcess.PATH, "") + "/resources/ImageSlider.js");

            // Tooltip assets are added only when ShowToolTips is exactly "true".
            if (myappSettings.ShowToolTips == "true")
            {
                rManager.RegisterStyleSheet(this.ControlPath.Replace(DataAcess.PATH, "") + "/jquery/jquery.ui.tooltip/jquery.ui.tooltip.css");
                rManager.RegisterScript(this.ControlPath.Replace(DataAcess.PATH, "") + "/jquery/jquery.ui.tooltip/jquery.ui.tooltip.js");
                
            }
            // Sets the jQuery name again from edsJquery.jQVersion before rendering.
            jQuery=edsJquery.jQVersion;
        }
        #endregion
    }
}
