<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Comments</h2>
<% ViewData["columns"] = "id,blog_id,author,body,datecreated"; ViewData["entity"] = "Comment"; ViewData["links"] = "Edit,Delete"; Html.RenderPartial("AdminList"); %>
</asp:Content>
