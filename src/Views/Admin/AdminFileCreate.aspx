<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Upload a file</h2>
<form action="<%= Url.Action("AdminFileCreate") %>" method="post" enctype="multipart/form-data">
<p><input type="file" name="fileToUpload" /> <input type="submit" value="Upload" /></p>
</form>
</asp:Content>
