<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl" %>
<%-- A text box for each field named in ViewData["fields"], filled from the model. --%>
<% using (Html.BeginForm()) { foreach (string f in ViewData["fields"].ToString().Split(',')) { %>
<p><%= f %> <%= Html.TextBox(f) %></p>
<% } %>
<input type="submit" value="Save" />
<% } %>
