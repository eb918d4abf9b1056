<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<BlogEntry>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<% Html.RenderPartial("Entry"); %>
<% foreach (Comment c in Model.comments) { %>
<h3><%= Html.Encode(c.author) %> <%= c.datecreated.ToString("yyyy-MM-dd HH:mm") %></h3>
<p><%= Html.Encode(c.body) %></p>
<% } %>
<% if (Model.allowcomments) { %>
<%= Html.ValidationSummary() %>
<% using (Html.BeginForm()) { %>
<p><%= Html.TextBox("commentAuthor") %></p>
<p><%= Html.TextArea("commentText") %></p>
<p><input type="submit" value="Comment" /></p>
<% } } %>
</asp:Content>
