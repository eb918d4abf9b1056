/*
 * Plain data carriers whose property names match table columns. Db fills them by name and saves
 * each value-type, string or byte[] property, while BlogEntryManager fills BlogEntry's author,
 * tags and comments.
 */
using System;
using System.Collections.Generic;

namespace MVCBlogo.NET.BO
{
    // BlogType aliases blogentry; declared first, it leaves blogentry as the name a value shows.
    public enum Types { BlogType, blogentry = BlogType, page }

    public class BlogEntry
    {
        public long id { get; set; }
        public string title { get; set; }
        public string body { get; set; }
        public Types type { get; set; }
        public Author author { get; set; }
        /// <summary>
        /// This starts empty so BlogEntryManager.Save can loop over it when no tags were set;
        /// Db.Save skips lists, so tags are stored as link rows.
        /// </summary>
        public List<Tag> tags { get; set; } = new List<Tag>();
        public bool allowcomments { get; set; }
        public bool markprivate { get; set; }
        public DateTime datecreated { get; set; }
        public DateTime datepublished { get; set; }
        public DateTime datemodified { get; set; }
        public List<Comment> comments { get; set; } = new List<Comment>();
    }

    public class Tag
    {
        /// <summary>
        /// This is int, while BlogEntry.id is long; Db.Save converts last_insert_rowid to whichever
        /// type id has.
        /// </summary>
        public int id { get; set; }
        public string tagname { get; set; }
    }

    public class Comment
    {
        public int id { get; set; }
        public long blog_id { get; set; }
        /// <summary>
        /// This is a plain string stored with the comment, not a link to an Author row.
        /// </summary>
        public string author { get; set; }
        public string body { get; set; }
        public DateTime datecreated { get; set; }
    }

    public class Author
    {
        public int id { get; set; }
        public string username { get; set; }
        public string password { get; set; }
    }

    public class File
    {
        public int id { get; set; }
        public string filename { get; set; }
        public string mime { get; set; }
        public byte[] filecontent { get; set; }
    }

    public class Log
    {
        public int id { get; set; }
        public DateTime datecreated { get; set; }
        public string message { get; set; }
    }
}
