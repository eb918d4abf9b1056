<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<List<BlogEntry>>" %>
<% foreach (BlogEntry e in Model) Html.RenderPartial("Entry", e); %>
<% Html.RenderPartial("Pager", Convert.ToInt32(ViewData["page"])); %>
