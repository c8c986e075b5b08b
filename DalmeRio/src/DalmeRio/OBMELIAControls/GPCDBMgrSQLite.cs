/*
 * Runs SQL against one SQLite database file whose path is kept in a static field, so every
 * instance and every static helper share the same target. The constructor records that path and
 * creates an empty database file when none exists there. Each helper then opens a new connection
 * for its single call and closes it before returning. Errors never propagate: each helper catches
 * any exception, writes its message to the console and returns a fallback value instead.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace DalmeRio.OBMELIAControls
{
    public class GPCDBMgrSQLite
    {
        /// <summary>
        /// Shared by all instances, so constructing a second manager redirects every later static
        /// call to the new file.
        /// </summary>
        static string m_SQLiteCtrlPath = "";

        public static string SQLiteCtrlPath
        {
            get
            {
                return m_SQLiteCtrlPath;
            }
            set
            {
                m_SQLiteCtrlPath = value;
            }
        }
        
        public GPCDBMgrSQLite(string databasePath)
        {
            // Overwrites the shared path, so the most recently constructed manager decides which
            // file all helpers use from now on.
            m_SQLiteCtrlPath = databasePath;
            if (File.Exists(databasePath) == false)
                SQLiteConnection.CreateFile(databasePath);
        }

        public static int ExecuteNonQuery(SQLiteCommand cmd)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + m_SQLiteCtrlPath))
                {
                    conn.Open();
                    // The caller's command is bound to this short-lived connection, which is
                    // disposed when the using block ends.
                    cmd.Connection = conn;
                    int returnV = cmd.ExecuteNonQuery();
                    conn.Close();
                    return returnV;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Reached only after an exception was caught, so -1 here marks a failure.
            return -1;
        }

        public static int ExecuteNonQuery(string sql)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + m_SQLiteCtrlPath))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(conn);
                    cmd.CommandText = sql;
                    int returnV = cmd.ExecuteNonQuery();
                    conn.Close();
                    return returnV;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return -1;
        }

        public static object ExecuteScalar(string sql)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + m_SQLiteCtrlPath))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                    object returnV = cmd.ExecuteScalar();
                    conn.Close();
                    return returnV;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Null comes back after any exception; ADO.NET's ExecuteScalar also returns null when
            // the query yields no rows.
            return null;
        }
        public static DataTable GetDataTable(string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + m_SQLiteCtrlPath))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(conn);
                    cmd.CommandText = sql;
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    // DataTable.Load takes the column schema and every row from the reader before
                    // the reader is closed.
                    dt.Load(reader);
                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // If an exception occurred, the table comes back with whatever Load had filled, which
            // is empty when the failure came before loading.
            return dt;
        }
    }
}
