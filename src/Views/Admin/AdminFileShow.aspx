<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2><%= Html.Encode(ViewData["name"]) %></h2>
<img src="<%= Url.Action("Image", new { id = ViewData["id"] }) %>" alt="<%= Html.Encode(ViewData["name"]) %>" />
</asp:Content>
