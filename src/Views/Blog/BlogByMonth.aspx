<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<List<BlogEntry>>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2><%= ViewData["Year"] %>-<%= ViewData["Month"] %></h2>
<% Html.RenderPartial("Entries"); %>
</asp:Content>
