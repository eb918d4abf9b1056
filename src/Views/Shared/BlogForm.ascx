<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<BlogEntry>" %>
<% using (Html.BeginForm()) { %>
<p>title <%= Html.TextBox("title") %></p>
<p>body <%= Html.TextArea("body", new { rows = 12, cols = 80 }) %></p>
<p>Type <%= Html.DropDownList("Type", new SelectList(new[] { "blogentry", "page" })) %>
username <select name="username"><% foreach (SelectListItem a in (SelectList)ViewData["username"]) { %><option<%= Model != null && Model.author.username == a.Text ? " selected=\"selected\"" : "" %>><%= Html.Encode(a.Text) %></option><% } %></select></p>
<p><%= Html.CheckBox("CommentCheckBox", Model != null && Model.allowcomments) %> comments
<%= Html.CheckBox("PrivateCheckBox", Model != null && Model.markprivate) %> private</p>
<p><% foreach (Tag t in (List<Tag>)ViewData["tag"]) { %><%= Html.CheckBox("TagCheckBox", Model != null && Model.tags.Any(x => x.id == t.id)) %> <%= Html.Encode(t.tagname) %> <% } %></p>
<input type="submit" value="Save" />
<% } %>
