<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<int>" %>
<%-- Model is the page shown, from 1; the route needs an id before the page, and the query (year and month, sort) is kept. --%>
<p><% if (Model > 1) { %><a href="<%= Url.Action(null, new { id = ViewData["TagId"] ?? 0, page = Model - 1 }) + Request.Url.Query %>">Previous</a> <% } %>
<a href="<%= Url.Action(null, new { id = ViewData["TagId"] ?? 0, page = Model + 1 }) + Request.Url.Query %>">Next</a></p>
