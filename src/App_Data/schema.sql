CREATE TABLE author (id INTEGER PRIMARY KEY, username TEXT, password TEXT);
CREATE TABLE tag (id INTEGER PRIMARY KEY, tagname TEXT);
CREATE TABLE blogentry (id INTEGER PRIMARY KEY, title TEXT, body TEXT, type INTEGER, author_id INTEGER, allowcomments BOOLEAN, markprivate BOOLEAN, datecreated DATETIME, datepublished DATETIME, datemodified DATETIME);
CREATE TABLE blogentry_tag (blog_id INTEGER, tag_id INTEGER);
CREATE TABLE comment (id INTEGER PRIMARY KEY, blog_id INTEGER, author TEXT, body TEXT, datecreated DATETIME);
CREATE TABLE file (id INTEGER PRIMARY KEY, filename TEXT, mime TEXT, filecontent BLOB);
CREATE TABLE log (id INTEGER PRIMARY KEY, datecreated DATETIME, message TEXT);
CREATE TABLE settings (BlogTitle TEXT, BlogDescription TEXT, RootPath TEXT, RSSPageSize INTEGER, MaxFileSize INTEGER);
INSERT INTO settings VALUES ('myblog', 'Notes and articles', '/', 10, 1048576);
