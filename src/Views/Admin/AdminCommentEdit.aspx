<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<Comment>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Comment</h2>
<% ViewData["fields"] = "author,body"; Html.RenderPartial("Form"); %>
</asp:Content>
