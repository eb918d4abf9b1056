<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Authors</h2>
<p><%= Html.ActionLink("New author", "AdminAuthorCreate") %></p>
<% ViewData["columns"] = "id,username"; ViewData["entity"] = "Author"; ViewData["links"] = "Edit,Delete"; Html.RenderPartial("AdminList"); %>
</asp:Content>
