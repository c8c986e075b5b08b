/*
 * Static helpers run SQL against one SQLite file whose path is kept in a static field shared by
 * the whole process. Constructing an instance sets that path and creates the file if it is
 * missing, so the constructor or the SQLiteCtrlPath setter must run before any helper. Each helper
 * opens a fresh connection and runs one command. Failures go to the console and come back as -1,
 * null or an empty or partial DataTable rather than as exceptions.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
namespace TokenLibrary.Utilities
{
    public class DBMgrSQLite
    {
        private static string m_SQLiteCtrlPath = "";
        public static string SQLiteCtrlPath
        {
            get {return m_SQLiteCtrlPath;}
            set { m_SQLiteCtrlPath = value; }
        }

        public DBMgrSQLite(string databasePath)
        {
            // The path is static, so the most recently constructed instance redirects every
            // caller.
            m_SQLiteCtrlPath = databasePath;
            if (!File.Exists(databasePath))
                SQLiteConnection.CreateFile(databasePath);
        }

        public static int ExecuteNonQuery(SQLiteCommand cmd)
        {
            SQLiteConnection conn;
            try
            {
                conn = new SQLiteConnection("Data Source=" + m_SQLiteCtrlPath);
                conn.Open();

                // The caller's command is bound to this new connection, and its text and
                // parameters are kept.
                cmd.Connection = conn;

                int ret = cmd.ExecuteNonQuery();

                conn.Close();

                return ret;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Any failure, including a failed open, comes back as -1.
            return -1;
        }

        public static int ExecuteNonQuery(string sql)
        {
            SQLiteConnection conn;
            try
            {
                conn = new SQLiteConnection("Data Source=" + m_SQLiteCtrlPath);
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand(conn);
                cmd.CommandText = sql;
                
                int ret = cmd.ExecuteNonQuery();

                conn.Close();

                return ret;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return -1;
        }

        public static object ExecuteScalar(string sql)
        {
            SQLiteConnection conn;
            try
            {
                conn = new SQLiteConnection("Data Source=" + m_SQLiteCtrlPath);
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
               
                object ret = cmd.ExecuteScalar();

                conn.Close();

                return ret;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // A query that yields no rows also returns null from ExecuteScalar, the same value as
            // a failure.
            return null;
        }

        public static DataTable GetDataTable(string sql)
        {
            DataTable table = new DataTable();

            try
            {
                // This helper alone wraps its connection in using, so the connection is disposed
                // even if the read throws.
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + m_SQLiteCtrlPath))
                {
                    conn.Open();

                    SQLiteCommand cmd = new SQLiteCommand(conn);

                    cmd.CommandText = sql;

                    SQLiteDataReader reader = cmd.ExecuteReader();

                    // Load builds the columns from the reader's schema and adds every returned
                    // row.
                    table.Load(reader);

                    reader.Close();

                    conn.Close();
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // On failure the table is returned as far as it got, possibly with no columns.
            return table;
        }
    }
}
