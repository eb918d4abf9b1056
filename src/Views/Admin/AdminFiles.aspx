<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Files</h2>
<p><%= Html.ActionLink("Upload a file", "AdminFileCreate") %></p>
<% ViewData["columns"] = "id,filename,mime"; ViewData["entity"] = "File"; ViewData["links"] = "Show,Delete"; Html.RenderPartial("AdminList"); %>
</asp:Content>
