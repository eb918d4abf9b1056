# The admin: entries, comments, tags and authors through their forms and lists.
for a in ann bob cy; do post /Admin/AdminAuthorCreate -d "username=$a&password=pw"; done
for t in t1 t2 t3 t4 t5 t6; do post /Admin/AdminTagCreate -d "tagname=$t"; done
get /Admin/AdminTags/0/2
check "tags: page 2 of 6 holds the sixth" 'has "<td>t6</td>" && ! has "<td>t5</td>"'
get "/Admin/AdminTags?sort=desc"
check "tags: sort=desc puts the newest first" '[ "$(grep -o "<td>t[0-9]</td>" <<< "$page" | head -1)" = "<td>t6</td>" ]'
post /Admin/AdminTagEdit/6 -d "tagname=six"
post /Admin/AdminTagDelete/5
get /Admin/AdminTags
check "tags: edit and delete" 'has "<td>six</td>" && ! has "<td>t5</td>" && has "/Admin/AdminTagCreate"'
post /Admin/AdminAuthorEdit/1 -d "username=anna&password=pw2"
post /Admin/AdminAuthorDelete/3
get /Admin/AdminAuthors
check "authors: create, edit and delete" 'has "<td>anna</td>" && has "<td>bob</td>" && ! has "<td>cy</td>"'

get /Admin/AdminBlogCreate
check "entries: the create form has a checkbox a tag and the authors" '[ $(grep -o "name=\"TagCheckBox\" type=\"checkbox\"" <<< "$page" | wc -l) = 5 ] && has "<option>bob</option>"'
entry A1 blogentry false true,false true,false,true,false,false,false,false anna
get /Admin/AdminBlogEdit/1
check "entries: the edit form is filled in" 'has "value=\"A1\"" && has "<option selected=\"selected\">blogentry</option>" && has "<option selected=\"selected\">anna</option>" && [ $(grep -o "checked=\"checked\" id=\"TagCheckBox\"" <<< "$page" | wc -l) = 2 ]'
post /Admin/AdminBlogEdit/1 -d "title=A1b&Type=page&username=bob&PrivateCheckBox=false&CommentCheckBox=true,false&TagCheckBox=true,false,false,false,false,false" --data-urlencode "body=<p>new</p>"
get /Admin/Index
check "entries: an edit changes title, type and author" 'has "<td>A1b</td><td>page</td><td>bob</td>"'
get /Admin/AdminAuthors
check "entries: the author rows stay as they were" 'has "<td>1</td><td>anna</td>" && has "<td>2</td><td>bob</td>"'
get /Blog/BlogByTag/2
check "entries: an unchecked tag leaves the tag page" '! has "A1b"'
get /Blog/BlogByTag/1
check "entries: a kept tag still lists the entry" 'has "A1b"'

post /Blog/BlogEntry/1 -d "commentAuthor=dan&commentText=hello"
get /Admin/AdminComments
check "comments: listed" 'has "<td>1</td><td>1</td><td>dan</td><td>hello</td>"'
post /Admin/AdminCommentEdit/1 -d "author=dan2&body=edited"
get /Admin/AdminComments
check "comments: edit" 'has "<td>dan2</td><td>edited</td>"'
post /Admin/AdminCommentDelete/1
get /Admin/AdminComments
check "comments: delete" '! has dan2'
post /Admin/AdminBlogDelete/1
get /Admin/Index
check "entries: delete" '! has A1b'
