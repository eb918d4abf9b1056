<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Entries</h2>
<p><%= Html.ActionLink("New entry", "AdminBlogCreate") %></p>
<% ViewData["columns"] = "id,title,type,author.username,datepublished"; ViewData["entity"] = "Blog"; ViewData["links"] = "Edit,Delete"; Html.RenderPartial("AdminList"); %>
</asp:Content>
