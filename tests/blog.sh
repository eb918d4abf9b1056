# The public blog, seeded through the admin's POST actions.
get /
check "the site starts: empty home page with the title from the settings and the menu" 'has "<h1>myblog</h1>" && has "/Blog/TagClond'"'"'>Tags</a>" && ! has "/Blog/BlogEntry/"'
post /Admin/AdminAuthorCreate -d "username=ann&password=pw"
for t in cats dogs secret; do post /Admin/AdminTagCreate -d "tagname=$t"; done
entry E1 blogentry false true,false true,false,true,false,false
get /Blog/TagClond
check "tag cloud: equal counts all get tag3" 'has "class=\"tag3\">cats" && has "class=\"tag3\">dogs"'
entry E2 blogentry false false false,true,false,false
entry E3 page false false false,false,false
entry E4 blogentry true,false false false,false,true,false
get /Blog/Index/0/2
check "counts leave private entries out: page 2 of 3 public entries steps back to page 1" 'has ">E3</a>"'
entry E5 blogentry false false false,true,false,false
month="year=$(date +%Y)&amp;month=$((10#$(date +%m)))"

get /
check "home: newest 3, linked title, month, tags, HTML body, next page" 'has "<title>myblog</title>" && has "<a href=\"/Blog/BlogEntry/5\">E5</a>" && has "/Blog/BlogByMonth?$month\"" && has "<a href=\"/Blog/BlogByTag/2\">dogs</a>" && has "<p>Body of E5</p>" && has "/Blog/Index/0/2\">Next" && ! has ">E1</a>"'
get /Blog/Index/0/2
check "paging: page 2 holds the oldest" 'has ">E1</a>" && ! has ">E5</a>" && ! has ">E4</a>"'
get /Blog/Index/0/3
check "paging: page 3 steps back to page 2" 'has ">E1</a>"'
get /Blog/Index/0/0
check "paging: page 0 shows page 1" 'has ">E5</a>"'
get /Blog/BlogArticles
check "articles: blog entries only" 'has ">E5</a>" && has ">E1</a>" && ! has ">E3</a>" && ! has ">E4</a>"'
get "/Blog/BlogByMonth?${month/&amp;/&}"
check "month: heading and entries" 'has "<h2>$(date +%Y)-$((10#$(date +%m)))</h2>" && has ">E5</a>"'
get "/Blog/BlogByMonth?year=2001&month=1"
check "month: another month is empty" '! has "/Blog/BlogEntry/"'
get /Blog/BlogByTag/1
check "tag: heading and its entries" 'has "<h2>cats</h2>" && has ">E1</a>" && ! has ">E2</a>"'
get /Blog/TagClond
check "tag cloud: counts 1 and 3 give tag1 and tag6, links to tag pages, no private tag" 'has "<a href =\"/Blog/BlogByTag/1\" class=\"tag1\">cats" && has "class=\"tag6\">dogs" && ! has secret'

get /Blog/BlogEntry/1
check "entry: title, author, tags, body, comment form" 'has ">E1</a>" && has "ann" && has ">cats</a>" && has "<p>Body of E1</p>" && has "<form action=\"/Blog/BlogEntry/1\" method=\"post\">" && has "name=\"commentText\""'
get /Blog/BlogEntry/2
check "entry: no form when comments are off" '! has "<form"'
check "entry: a missing id redirects to entry 1" '[ "$(curl -s -o /dev/null -w "%{redirect_url}" $B/Blog/BlogEntry/99)" = "$B/Blog/BlogEntry/1" ]'
post /Blog/BlogEntry/1 -d "commentAuthor=bob&commentText=Nice+post"
page=$(curl -s -d "commentAuthor=+&commentText=" $B/Blog/BlogEntry/1)
check "comment: an empty one is refused with both messages" 'has "评论者不能为空" && has "评论的内容不能为空" && [ $(grep -c "<h3>" <<< "$page") = 1 ]'
page=$(curl -s -d "commentText=x" $B/Blog/BlogEntry/1)
check "comment: one posted without an author is refused with its message" 'has "评论者不能为空" && ! has "评论的内容不能为空"'
get /Blog/BlogEntry/1
check "comment: a good one shows on the entry" 'has "<h3>bob" && has "<p>Nice post</p>"'
get /
for u in $(grep -o "href='[^']*'" <<< "$page" | cut -d"'" -f2); do
    check "menu: $u answers" '[ $(code $u) = 200 ]'
done
