/*
 * Reads and writes the blog's tables through Db, which takes each table name from the entity
 * type's name. BlogEntryManager builds its lists and counts on the Shown condition and five
 * leading parameters, so any extra condition numbers its own values from @p5. It then loads each
 * entry's author and tags in follow-up queries. Manager<T> gives the other entities list, read,
 * save and delete by id. BlogEntryManager and TagManager delete link and comment rows before the
 * row they point to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MVCBlogo.NET.BO;

namespace MVCBlogo.NET.BLL
{
    /// <summary>
    /// Blog entries with their author and tags. The public lists and counts take
    /// (markprivate, published): 0 keeps public entries only, 1 keeps those already published.
    /// </summary>
    public static class BlogEntryManager
    {
        internal const string Shown = "markprivate = @p0 AND (@p1 = 0 OR datepublished <= @p2)";

        static List<BlogEntry> Load(string sql, params object[] args)
        {
            List<BlogEntry> entries = Db.Query<BlogEntry>(sql, args);
            // Each entry costs two more queries: its author, which is null when author_id matches
            // no row, and its tags in id order.
            foreach (BlogEntry e in entries)
            {
                e.author = Db.Query<Author>("SELECT author.* FROM author JOIN blogentry ON author.id = author_id WHERE blogentry.id = @p0", e.id).FirstOrDefault();
                e.tags = Db.Query<Tag>("SELECT tag.* FROM tag JOIN blogentry_tag ON tag.id = tag_id WHERE blog_id = @p0 ORDER BY tag.id", e.id);
            }
            return entries;
        }

        // The condition uses @p5 and on for its own values.
        static List<BlogEntry> Page(string condition, int skip, int take, params object[] values)
        {
            // Page always keeps public entries already published; @p3 and @p4 carry take and skip,
            // so skip 10 with take 5 returns the 11th to 15th newest.
            return Load("SELECT * FROM blogentry WHERE " + Shown + condition + " ORDER BY datepublished DESC LIMIT @p3 OFFSET @p4",
                new object[] { 0, 1, DateTime.Now, take, skip }.Concat(values).ToArray());
        }

        static int CountWhere(string condition, int markprivate, int published, params object[] values)
        {
            // The two zeros fill @p3 and @p4, which count(*) never reads, so a condition written
            // for Page with @p5 lines up here as well.
            return Convert.ToInt32(Db.Scalar("SELECT count(*) FROM blogentry WHERE " + Shown + condition,
                new object[] { markprivate, published, DateTime.Now, 0, 0 }.Concat(values).ToArray()));
        }

        /// <summary>
        /// There is no Shown filter and no ORDER BY here, so private and unpublished entries are
        /// included.
        /// </summary>
        public static List<BlogEntry> GetList() { return Load("SELECT * FROM blogentry"); }

        public static List<BlogEntry> GetList(int skip, int take) { return Page("", skip, take); }

        /// <summary>
        /// Db passes the enum as its number, so blogentry matches 0 and page matches 1.
        /// </summary>
        public static List<BlogEntry> GetListType(Types type, int skip, int take) { return Page(" AND type = @p5", skip, take, type); }

        public static List<BlogEntry> GetListMonth(int year, int month, int skip, int take)
        {
            DateTime first = new DateTime(year, month, 1);
            // The upper bound is exclusive; for month 12, AddMonths(1) moves to the first day of
            // month 1 of the next year.
            return Page(" AND datepublished >= @p5 AND datepublished < @p6", skip, take, first, first.AddMonths(1));
        }

        public static List<BlogEntry> GetListTag(int tagId, int skip, int take)
        {
            return Page(" AND id IN (SELECT blog_id FROM blogentry_tag WHERE tag_id = @p5)", skip, take, tagId);
        }

        public static int Count(int markprivate, int published) { return CountWhere("", markprivate, published); }

        public static int CountType(Types type, int markprivate, int published) { return CountWhere(" AND type = @p5", markprivate, published, type); }

        /// <summary>The entry with its comments, which only the entry page shows; null when there is none.</summary>
        public static BlogEntry GetItem(long id)
        {
            // This is not filtered by Shown, so private or unpublished entries come back too.
            BlogEntry entry = Load("SELECT * FROM blogentry WHERE id = @p0", id).FirstOrDefault();
            if (entry != null)
                entry.comments = Db.Query<Comment>("SELECT * FROM comment WHERE blog_id = @p0 ORDER BY id", entry.id);
            return entry;
        }

        /// <summary>Saves the entry, links it to the author named by author.username and rewrites its tag links.</summary>
        public static void Save(BlogEntry entry)
        {
            // Db.Save writes only plain-typed properties and sets id on insert, so the statements
            // below use the new id; author and tags are written here instead.
            Db.Save(entry);
            // An unmatched username leaves author_id NULL, and a null author throws only after the
            // row itself is saved.
            Db.Scalar("UPDATE blogentry SET author_id = (SELECT id FROM author WHERE username = @p0) WHERE id = @p1; DELETE FROM blogentry_tag WHERE blog_id = @p1", entry.author.username, entry.id);
            foreach (Tag t in entry.tags)
                Db.Scalar("INSERT INTO blogentry_tag (blog_id, tag_id) VALUES (@p0, @p1)", entry.id, t.id);
        }

        public static void Delete(BlogEntry entry)
        {
            // Links and comments go first, so no rows keep pointing at the deleted entry.
            Db.Scalar("DELETE FROM blogentry_tag WHERE blog_id = @p0; DELETE FROM comment WHERE blog_id = @p0", entry.id);
            Db.Delete(entry);
        }
    }

    /// <summary>The list, read, insert/update and delete that every table with an id shares.</summary>
    public class Manager<T> where T : new()
    {
        /// <summary>
        /// GetItem answers default(T), which is null for these classes, when no row matches.
        /// </summary>
        public static List<T> GetList() { return Db.Query<T>("SELECT * FROM " + typeof(T).Name + " ORDER BY id"); }
        public static T GetItem(int id) { return Db.Query<T>("SELECT * FROM " + typeof(T).Name + " WHERE id = @p0", id).FirstOrDefault(); }
        public static void Save(T item) { Db.Save(item); }
        public static void Delete(T item) { Db.Delete(item); }
    }

    public class TagManager : Manager<Tag>
    {
        /// <summary>The tags that at least one entry shown by (markprivate, published) uses.</summary>
        public static List<Tag> GetListUsedTags(int markprivate, int published)
        {
            return Db.Query<Tag>("SELECT * FROM tag WHERE id IN (SELECT tag_id FROM blogentry_tag JOIN blogentry ON blogentry.id = blog_id WHERE " + BlogEntryManager.Shown + ") ORDER BY id", markprivate, published, DateTime.Now);
        }

        public static int CountByTag(int id) { return Convert.ToInt32(Db.Scalar("SELECT count(*) FROM blogentry_tag WHERE tag_id = @p0", id)); }

        /// <summary>
        /// This hides Manager&lt;Tag&gt;.Delete, so only a call through TagManager clears the tag's
        /// links first.
        /// </summary>
        public static new void Delete(Tag tag)
        {
            Db.Scalar("DELETE FROM blogentry_tag WHERE tag_id = @p0", tag.id);
            Db.Delete(tag);
        }
    }

    public class CommentManager : Manager<Comment> { }

    public class AuthorManage : Manager<Author> { }

    public class FileManager : Manager<File>
    {
        public static int Count() { return Convert.ToInt32(Db.Scalar("SELECT count(*) FROM file")); }
    }

    public class LogManager : Manager<Log> { }
}
