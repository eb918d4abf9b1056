<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<BlogEntry>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>New entry</h2>
<% Html.RenderPartial("BlogForm"); %>
</asp:Content>
