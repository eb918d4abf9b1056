<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Tags</h2>
<p><%= Html.ActionLink("New tag", "AdminTagCreate") %></p>
<% ViewData["columns"] = "id,tagname"; ViewData["entity"] = "Tag"; ViewData["links"] = "Edit,Delete"; Html.RenderPartial("AdminList"); %>
</asp:Content>
