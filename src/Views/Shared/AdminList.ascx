<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl" %>
<%-- The admin's lists: ViewData["columns"] names the properties shown, ViewData["links"] the
     actions Admin + ViewData["entity"] + link (as Edit, Delete) that each row links to by id. --%>
<p><% foreach (string a in "Index AdminComments AdminTags AdminAuthors AdminFiles AdminLog AdminSetupEdit".Split(' ')) { %><%= Html.ActionLink(a, a, "Admin") %> <% } %></p>
<p><a href="?sort=desc">Newest first</a> <a href="?sort=asc">Oldest first</a></p>
<table>
<tr><% foreach (string c in ViewData["columns"].ToString().Split(',')) { %><th><%= c %></th><% } %></tr>
<% foreach (object item in (System.Collections.IEnumerable)Model) { %>
<tr><% foreach (string c in ViewData["columns"].ToString().Split(',')) { string v = Convert.ToString(DataBinder.Eval(item, c)); %><td><%= Html.Encode(v.Length > 60 ? v.Substring(0, 60) + "..." : v) %></td><% } %>
<% foreach (string a in ViewData["links"].ToString().Split(',')) { %><td><%= Html.ActionLink(a, "Admin" + ViewData["entity"] + a, new { id = DataBinder.Eval(item, "id") }) %></td><% } %></tr>
<% } %>
</table>
<% Html.RenderPartial("Pager", (int)DataBinder.Eval(Model, "PageIndex") + 1); %>
