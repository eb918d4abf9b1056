<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<List<BlogEntry>>" %>
<% foreach (BlogEntry e in Model) { %>
<h2><%= Html.ActionLink(e.title, "BlogEntry", "Blog", new { id = e.id }, null) %></h2>
<p><%= Html.ActionLink(e.datepublished.ToString("yyyy-MM-dd HH:mm"), "BlogByMonth", "Blog", new { year = e.datepublished.Year, month = e.datepublished.Month }, null) %>
<% foreach (Tag t in e.tags) { %> <%= Html.ActionLink(t.tagname, "BlogByTag", "Blog", new { id = t.id }, null) %><% } %></p>
<div><%= e.body %></div>
<% } %>
<% Html.RenderPartial("Pager", Convert.ToInt32(ViewData["page"])); %>
