<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Settings</h2>
<% using (Html.BeginForm()) { %>
<p>blogtilte <%= Html.TextBox("blogtilte", ViewData["BlogTitle"]) %></p>
<p>blogdescription <%= Html.TextBox("blogdescription", ViewData["BlogDescription"]) %></p>
<p>rootpath <%= Html.TextBox("rootpath", ViewData["RootPath"]) %></p>
<p>rsspagesize <%= Html.TextBox("rsspagesize", ViewData["RSSPageSize"]) %></p>
<p>maxfilesize <%= Html.TextBox("maxfilesize", ViewData["MaxFileSize"]) %></p>
<input type="submit" value="Save" />
<% } %>
</asp:Content>
