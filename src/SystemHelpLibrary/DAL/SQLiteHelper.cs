/*
 * Opens a new SQLite connection for each call, binds the given values by position as @p0, @p1 and
 * so on, and disposes the command and connection when the call ends. Query fills a DataTable,
 * Execute returns the number of affected rows, and Exists is a Query followed by a row count, so
 * it reads every matching row.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 本地 SQLite 数据库访问，路径取自配置文件的 DbPath，相对路径从程序目录算起
    /// </summary>
    internal static class SQLiteHelper
    {
        private static SqliteConnection Open()
        {
            // An absolute DbPath is returned unchanged by Path.Combine; a missing DbPath setting
            // makes Path.Combine throw ArgumentNullException.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DbPath"]);
            SqliteConnection conn = new SqliteConnection("Data Source=" + path);
            conn.Open();
            return conn;
        }

        private static SqliteCommand CreateCommand(SqliteConnection conn, string sql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            // 参数按顺序命名为 @p0、@p1 ……
            for (int i = 0; i < values.Length; i++)
            {
                // Null values are sent as DBNull.Value so they bind as SQL NULL; values[2] becomes
                // @p2, matching the numbering in the callers' SQL.
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        public static DataTable Query(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = CreateCommand(conn, sql, values))
            {
                DataTable dt = new DataTable();
                // The table is filled before the using blocks dispose the command and connection,
                // so the returned DataTable stays usable after the connection is closed.
                new SqliteDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        public static int Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = CreateCommand(conn, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static bool Exists(string sql, params object[] values)
        {
            return Query(sql, values).Rows.Count > 0;
        }
    }
}
