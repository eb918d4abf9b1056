using MVCBlogo.NET.BLL;

namespace Utils
{
    /// <summary>The blog's settings: the one row of the settings table, read once and written by Save.</summary>
    public static class BlogSettings
    {
        public static string BlogTitle { get; set; }
        public static string BlogDescription { get; set; }
        public static string RootPath { get; set; }
        public static int RSSPageSize { get; set; }
        public static long MaxFileSize { get; set; }

        static BlogSettings()
        {
            Db.Each("SELECT * FROM settings", row => Db.Fill(row, typeof(BlogSettings), null));
        }

        public static void Save()
        {
            Db.Scalar("UPDATE settings SET BlogTitle = @p0, BlogDescription = @p1, RootPath = @p2, RSSPageSize = @p3, MaxFileSize = @p4", BlogTitle, BlogDescription, RootPath, RSSPageSize, MaxFileSize);
        }
    }
}
