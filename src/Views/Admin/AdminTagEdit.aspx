<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<Tag>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Tag</h2>
<% ViewData["fields"] = "tagname"; Html.RenderPartial("Form"); %>
</asp:Content>
