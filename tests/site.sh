# The site starts: the home page with the title from the settings and the menu.
get /
check "home page: title and menu" 'has "<h1>myblog</h1>" && has "/Blog/TagClond'"'"'>Tags</a>"'
get "/Admin/Image?id=999"
check "a throwing action leaves a log row" '[ "$(sqlite3 "$tmp/site/App_Data/blog.db" "select count(*) from log where message like '"'%999%'"'")" = 1 ]'
