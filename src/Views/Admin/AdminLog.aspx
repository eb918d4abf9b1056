<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Log</h2>
<% ViewData["columns"] = "id,datecreated,message"; ViewData["entity"] = "Log"; ViewData["links"] = "Show,Delete"; Html.RenderPartial("AdminList"); %>
</asp:Content>
