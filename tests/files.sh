# Uploaded files, the TinyMCE image list, the error log and the settings.
get /Admin/ImageList
check "image list: empty holds only the closing item" '[ "$page" = "var tinyMCEImageList = new Array( [\"---\",\"\"]);" ]'
printf '\x89PNG\r\n\x1a\n\0\0\0\rIHDR\0\xff' > "$tmp/a.png"
printf 'GIF89a\x01\0\x01\0;' > "$tmp/b.gif"
post /Admin/AdminFileCreate -F "fileToUpload=@$tmp/a.png;type=image/png"
post /Admin/AdminFileCreate -F "fileToUpload=@$tmp/b.gif;type=image/gif"
get /Admin/AdminFiles
check "files: listed with show and delete links" 'has "<td>1</td><td>a.png</td><td>image/png</td>" && has "/Admin/AdminFileShow/2" && has "/Admin/AdminFileDelete/2"'
get /Admin/AdminFileShow/1
check "files: show names it and shows the image" 'has "<h2>a.png</h2>" && has "<img src=\"/Admin/Image/1\""'
check "files: an uploaded PNG comes back byte for byte as image/png" '[ "$(curl -s -o "$tmp/got" -w "%{content_type}" $B/Admin/Image/1)" = image/png ] && cmp -s "$tmp/a.png" "$tmp/got"'
get /Admin/ImageList
check "image list: an item a file, its link answers the file" 'has "[\"a.png\",\"Image?id=1\"],[\"b.gif\",\"Image?id=2\"],[\"---\",\"\"]);" && curl -s "$B/Admin/Image?id=2" | cmp -s "$tmp/b.gif"'
post /Admin/AdminFileCreate -F "fileToUpload=@$tmp/b.gif;type=image/gif;filename=a\\b.gif"
get /Admin/ImageList
check "image list: a backslash in a file name stays in its string" 'has "[\"a\\\\b.gif\",\"Image?id=3\"],"'
post /Admin/AdminFileDelete/1
get /Admin/AdminFiles
check "files: delete" '! has a.png && has b.gif'

check "log: a missing image is an error" '[ $(code /Admin/Image/999) = 500 ]'
get /Admin/AdminLog
check "log: the error is listed" 'has "<td>1</td>" && has "System.Exception: 无法生成该图片:999" && has "/Admin/AdminLogShow/1"'
get /Admin/AdminLogShow/1
check "log: show has the whole text" 'has "at myblog.Controllers.AdminController.Image"'
post /Admin/AdminLogDelete/1
get /Admin/AdminLog
check "log: delete" '! has "<td>1</td>"'

get /Admin/AdminSetupEdit
check "settings: the form holds the current values" 'has "name=\"blogtilte\" type=\"text\" value=\"myblog\"" && has "name=\"maxfilesize\" type=\"text\" value=\"1048576\""'
post /Admin/AdminSetupEdit -d "blogtilte=Other+Title&blogdescription=Other+words&rootpath=/&rsspagesize=5&maxfilesize=2048"
get /Admin/AdminSetupEdit
check "settings: the form shows the saved values" 'has "value=\"Other Title\"" && has "name=\"rsspagesize\" type=\"text\" value=\"5\""'
down
up
get /Blog/BlogArticles
check "settings: the public pages show them after a restart" 'has "<h1>Other Title</h1>" && has "<p>Other words</p>"'
