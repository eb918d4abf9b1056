<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<BlogEntry>" %>
<h2><%= Html.ActionLink(Model.title, "BlogEntry", "Blog", new { id = Model.id }, null) %></h2>
<p><%= Html.ActionLink(Model.datepublished.ToString("yyyy-MM-dd HH:mm"), "BlogByMonth", "Blog", new { year = Model.datepublished.Year, month = Model.datepublished.Month }, null) %>
<%= Html.Encode(Model.author.username) %>
<% foreach (Tag t in Model.tags) { %><%= Html.ActionLink(t.tagname, "BlogByTag", "Blog", new { id = t.id }, null) %>&nbsp;<% } %></p>
<div><%= Model.body %></div>
