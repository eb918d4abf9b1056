<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<Author>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Author</h2>
<% ViewData["fields"] = "username,password"; Html.RenderPartial("Form"); %>
</asp:Content>
