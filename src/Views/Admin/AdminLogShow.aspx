<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<Log>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2><%= Model.id %>: <%= Model.datecreated %></h2>
<pre><%= Html.Encode(Model.message) %></pre>
</asp:Content>
