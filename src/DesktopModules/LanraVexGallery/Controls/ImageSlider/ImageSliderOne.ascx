<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanraVex.Modules.LanraVexGallery.DesktopModules_LanraVexGallery_Controls_ImageSliderOneControl" %>
<section id="ImageSliderOne" runat="server">
<div style="<%= classicStyleMargin %>"><%= classicOpenDiv %><div<%= slideBorder %>><%= slideBorder2 %>
<div class="lvg-theme" <%= nivoTheme %>>
<div id="<%= ModulNr %>" class="lvg-slider <%= isCssClass %>">
<asp:Repeater ID="repImageSlider" runat="server" DataSourceID="odsGetOnlyImages"><ItemTemplate>
<div class="lvg-slide"><a href="<%# LinkOrLightbox(Eval("FileUrl"), Eval("MediaUrl"), Eval("PictureID")) %>" rel="<%# RelLink() %>"<%# TargetWin() %> data-pid="<%# Eval("PictureID") %>" data-title="<%# Eval("Title") %>" data-description="<%# GetLightboxDescription(Eval("Description"), Eval("PictureID")) %>"><img <%# GetAlt(Eval("Title"), Eval("PictureID")) %> src="<%# GetThumbPath(Eval("FileName")) %>" <%# imageItemstyle %> /></a><%# ImageSliderTD(Eval("Title"), Eval("Description"), Eval("PictureID")) %></div>
</ItemTemplate></asp:Repeater>
</div>
</div>
</div></div><%= classicCloseDiv %></div>
<script type="text/javascript">
var <%= ModulNr %> = lanraVexSlider(<%= jQuery %>, '<%= ModulNr %>', { module: '<%= ModuleId %>', autoSlide: '<%= myappSettings.SSAutoSlide %>', pause: '<%= myappSettings.SSAutoSlidePause %>', autoSlideRandom: '<%= myappSettings.SSAutoSlideRandom %>',
	effect: '<%= myappSettings.SliderEffect %>', randomTransition: '<%= myappSettings.SliderTransition %>', paging: '<%= myappSettings.PagingVisible %>', start: '<%= SliderStart %>', lightboxTitle: '<%= myappSettings.LightboxTitle %>' });
<% if (myappSettings.ShowToolTips == "true") { %>
<%= ModulNr %>.tooltips({ my: '<%= myappSettings.TooltipPosition %>', at: '<%= myappSettings.TargetPosition %>', show: <%= myappSettings.ShowEffect %>, hide: <%= myappSettings.HideEffect %>,
	border: '<%= myappSettings.TooltipBorder %>', radius: '<%= myappSettings.TooltipRadius %>', theme: '<%= myappSettings.TooltipTheme %>' });
<% } %>
</script>
</section>
<asp:Literal ID="ltOpenImage" runat="server" EnableViewState="false" />
<asp:ObjectDataSource ID="odsGetOnlyImages" runat="server" TypeName="LanraVex.Modules.LanraVexGallery.DataAcess" SelectMethod="GetOnlyImages">
	<SelectParameters>
		<asp:Parameter Name="PortalID" Type="Int32" DefaultValue="0" />
		<asp:Parameter Name="GalleryID" Type="Int32" DefaultValue="0" />
		<asp:Parameter Name="Randomize" Type="Boolean" DefaultValue="false" />
		<asp:Parameter Name="MediaSorting" DefaultValue="SortOrder" />
		<asp:Parameter Name="MediaSortingAscType" DefaultValue="ASC" />
		<asp:Parameter Name="Locale" DefaultValue="s" />
	</SelectParameters>
</asp:ObjectDataSource>
<asp:ObjectDataSource ID="odsIntegrate" runat="server" TypeName="LanraVex.Modules.LanraVexGallery.DataAcess" SelectMethod="GetIntegration">
	<SelectParameters>
		<asp:Parameter Name="PortalID" Type="Int32" />
		<asp:Parameter Name="ModuleID" Type="Int32" />
		<asp:Parameter Name="EntryID" Type="Int32" />
	</SelectParameters>
</asp:ObjectDataSource>
