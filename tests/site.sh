# The site starts: the home page with the title from the settings and the menu.
get /
check "home page: title and menu" 'has "<h1>myblog</h1>" && has "/Blog/TagClond'"'"'>Tags</a>"'
