// Tests over HTTP against the running example (./start.sh test starts it): LVG_URL is its page, LVG_LOG the host's log.
namespace LanraVex.Modules.LanraVexGallery.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Net.Http;
	using System.Text.RegularExpressions;
	using Xunit;

	public class SliderTests
	{
		/// <summary>
		/// One HttpClient serves every test, and Send is synchronous, so each test blocks until the
		/// page arrives.
		/// </summary>
		private static readonly HttpClient client = new HttpClient();
		/// <summary>
		/// Queries are appended directly to this address, so each one must start with "?".
		/// </summary>
		private static readonly string url = Environment.GetEnvironmentVariable("LVG_URL") ?? "http://127.0.0.1:8088/Default.aspx";

		private static string Get(string query, string accept = "text/html")
		{
			var request = new HttpRequestMessage(HttpMethod.Get, url + query);
			// Passing Accept through lets a test offer image/webp and check which image variant
			// the page picks.
			request.Headers.Add("Accept", accept);
			var response = client.Send(request);
			// A non-success status fails the test here, before any content is checked.
			response.EnsureSuccessStatusCode();
			return response.Content.ReadAsStringAsync().Result;
		}

		private static string PictureIds(string html)
		{
			// Joins the data-pid values in page order, giving for example "2,1,3", so a test
			// compares the whole order as one string.
			return string.Join(",", Regex.Matches(html, "data-pid=\"(\\d+)\"").Select(m => m.Groups[1].Value));
		}

		[Fact]
		public void SliderShowsTheGalleryInSortOrder()
		{
			string html = Get("?mid=1");
			// Module 1 is expected in an order that is not ascending id order.
			Assert.Equal("2,1,3", PictureIds(html));
			Assert.Contains("<a href=\"/Portals/0/LanraVexGallery/summit.jpg\" rel=\"lightbox[1]\" target=\"_blank\" data-pid=\"2\" data-title=\"Summit\" data-description=\"The last ridge before the top\">"
				+ "<img alt=\"Summit\" src=\"/Portals/0//LanraVexGallery/1/s_summit.jpg\" style=\"width:480px;height:320px;\" /></a>"
				+ "<div class=\"innerimage-title\">Summit</div><div class=\"innerimage-description\">The last ridge before the top</div>", html);
			Assert.Contains("<img alt=\"#\" src=\"/Portals/0//LanraVexGallery/1/s_path.jpg\"", html);
		}

		[Fact]
		public void DescendingOrderWebpAndOtherDisplayTypes()
		{
			string html = Get("?mid=2", "image/webp,*/*");
			// Module 2 is expected in descending order, with .webp sources only when the request
			// accepts image/webp.
			Assert.Equal("6,5,4", PictureIds(html));
			Assert.Contains("src=\"/Portals/0//LanraVexGallery/2/s_dunes.webp\"", html);
			Assert.Contains("src=\"/Portals/0//LanraVexGallery/2/s_dunes.jpg\"", Get("?mid=2"));
			// Module 5 must render with no lvg-slider markup.
			Assert.DoesNotContain("lvg-slider", Get("?mid=5"));
		}

		[Fact]
		public void PageLanguageGivesLocalizedContent()
		{
			string html = Get("?mid=1&language=de-DE");
			Assert.Contains("data-title=\"Gletscher\" data-description=\"Eis über dem Tal\"", html);
			// This picture has only a German title, so its description is expected in the default
			// language.
			Assert.Contains("data-title=\"Gipfel\" data-description=\"The last ridge before the top\"", html);
		}

		[Fact]
		public void NotActiveShowsTheTextAndNoSlider()
		{
			string html = Get("?mid=3");
			Assert.Contains("This gallery is not active.", html);
			Assert.DoesNotContain("lvg-slider", html);
		}

		[Fact]
		public void BlogEntryPicksTheGallery()
		{
			string html = Get("?mid=4&EntryId=7");
			// The gallery comes from the blog entry given by EntryId; without EntryId no slider is
			// rendered.
			Assert.Equal("4,5,6", PictureIds(html));
			Assert.Contains("<a href=\"/Default.aspx?mid=1\" rel=\"\" target=\"_self\"", html);
			Assert.DoesNotContain("lvg-slider", Get("?mid=4"));
		}

		[Fact]
		public void DeepLinkStartsAtThePictureAndOpensIt()
		{
			string html = Get("?ppk=1&mid=1");
			// The ppk deep link is expected to set the slider's start option and add a ready
			// script that opens that picture.
			Assert.Contains("start: '1'", html);
			Assert.Contains("<script type=\"text/javascript\">jQuery(document).ready(function(){nr1.sliderlightbox(1); });</script>", html);
		}

		[Fact]
		public void ThemesRegisterTheirFilesOnce()
		{
			string classic = Get("?mid=1"), themed = Get("?mid=2");
			Assert.Contains("/DesktopModules/LanraVexGallery/resources/ImageSlider.css", classic);
			Assert.DoesNotContain("prettyPhoto.css", classic);
			Assert.DoesNotContain("jquery.ui.tooltip", classic);
			// Module 2 uses a theme, so the classic stylesheet must be absent.
			Assert.DoesNotContain("ImageSlider.css", themed);
			Assert.Contains("nr2.tooltips({ my: 'topLeft', at: 'bottomLeft', show: { effect: 'fadeIn', duration: 400 }, hide: { effect: 'slideUp', duration: 300 }", themed);
			foreach (string file in new[] { "resources/prettyPhoto.css", "resources/themes/nivoSlider2/nivoSlider2.css", "resources/ImageSlider.js",
				"jquery/jquery.ui.tooltip/jquery.ui.tooltip.css", "jquery/jquery.ui.tooltip/jquery.ui.tooltip.js" })
			{
				string path = "/DesktopModules/LanraVexGallery/" + file;
				// Each file must appear exactly once in the themed page and must be served with a
				// success status, so a duplicate registration or a bad path fails.
				Assert.Single(Regex.Matches(themed, Regex.Escape(path)));
				client.Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(url), path))).EnsureSuccessStatusCode();
			}
		}

		[Fact]
		public void MissingSettingsAreLoggedAndThePageRenders()
		{
			Assert.Contains("ContentPane", Get("?mid=6"));
			// Without LVG_LOG the path is resolved relative to the test's working directory.
			string log = File.ReadAllText(Environment.GetEnvironmentVariable("LVG_LOG") ?? "../../../../src/App_Data/EventLog.txt");
			// Module 6 has no settings file, so the page must still render while the missing file
			// is logged with portal 0 and user -1.
			Assert.Contains("Module PortalId=0 UserId=-1: System.IO.FileNotFoundException", log);
			Assert.Contains("Settings_6.xml", log);
		}
	}
}
