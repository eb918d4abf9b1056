using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace MVCBlogo.NET.BLL
{
    /// <summary>
    /// The one SQLite file behind the managers. Rows map onto properties of the same name; the
    /// parameters of a statement are @p0, @p1, ... in the order they are given.
    /// </summary>
    internal static class Db
    {
        static readonly string connectionString = ConfigurationManager.ConnectionStrings["blog"].ConnectionString;

        // A new file has no tables yet: make them from the schema that ships beside it.
        static Db()
        {
            using (SqliteConnection connection = Open())
                if (Convert.ToInt32(Run(connection, "SELECT count(*) FROM sqlite_master").ExecuteScalar()) == 0)
                    Run(connection, File.ReadAllText(Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), "schema.sql"))).ExecuteNonQuery();
        }

        static SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection(connectionString);
            connection.Open();
            return connection;
        }

        static SqliteCommand Run(SqliteConnection connection, string sql, params object[] args)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@p" + i, args[i] is Enum ? Convert.ToInt32(args[i]) : args[i]);
            return command;
        }

        /// <summary>Runs the statements and answers the first value they select, if any.</summary>
        public static object Scalar(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
                return Run(connection, sql, args).ExecuteScalar();
        }

        /// <summary>Sets the properties of target (static ones when target is null) from the row.</summary>
        public static void Fill(IDataRecord row, Type type, object target)
        {
            for (int i = 0; i < row.FieldCount; i++)
            {
                PropertyInfo p = type.GetProperty(row.GetName(i));
                if (p != null && !row.IsDBNull(i))
                    p.SetValue(target, p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, row.GetValue(i)) : Convert.ChangeType(row.GetValue(i), p.PropertyType), null);
            }
        }

        public static void Each(string sql, Action<IDataRecord> read, params object[] args)
        {
            using (SqliteConnection connection = Open())
            using (IDataReader reader = Run(connection, sql, args).ExecuteReader())
                while (reader.Read())
                    read(reader);
        }

        public static List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            List<T> list = new List<T>();
            Each(sql, row =>
            {
                T item = new T();
                Fill(row, typeof(T), item);
                list.Add(item);
            }, args);
            return list;
        }

        /// <summary>Inserts the item when its id is 0, else updates it: every property of a plain type but id.</summary>
        public static void Save(object item)
        {
            Type type = item.GetType();
            PropertyInfo id = type.GetProperty("id");
            PropertyInfo[] columns = type.GetProperties().Where(p => p != id && (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[]))).ToArray();
            List<object> args = columns.Select(p => p.GetValue(item, null)).ToList();
            args.Add(id.GetValue(item, null));
            if (Convert.ToInt64(args.Last()) == 0)
                id.SetValue(item, Convert.ChangeType(Scalar("INSERT INTO " + type.Name + " (" + string.Join(", ", columns.Select(p => p.Name)) + ") VALUES (" + string.Join(", ", columns.Select((p, i) => "@p" + i)) + "); SELECT last_insert_rowid()", args.ToArray()), id.PropertyType), null);
            else
                Scalar("UPDATE " + type.Name + " SET " + string.Join(", ", columns.Select((p, i) => p.Name + " = @p" + i)) + " WHERE id = @p" + columns.Length, args.ToArray());
        }

        public static void Delete(object item)
        {
            Scalar("DELETE FROM " + item.GetType().Name + " WHERE id = @p0", item.GetType().GetProperty("id").GetValue(item, null));
        }
    }
}
