/*
 * Stores and loads token content records in a SQLite table named TokenContent, mapping each row's
 * ID, name, size, group, duration, image and two binary payloads to and from TokenContent objects.
 * The constructor prepares one insert command and one update command, then makes sure the table
 * exists. AddToken and EditToken fill those commands' parameters anew on each call. Every read or
 * write first constructs a DBMgrSQLite on test.db3 in the settings directory and then calls its
 * static query helpers. Reads rebuild objects field by field, using a blank 16 by 16 bitmap when
 * an image cannot be decoded and null when compact data is missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Data;
using TokenLibrary.Utilities;
using System.Data.SQLite;
using System.Windows.Forms;

namespace TokenLibrary.MEProTokenCtrls
{
    public class DBTokenContentManager
    {
        /// <summary>
        /// Reusable insert command whose parameters are created once; each AddToken call only
        /// changes their values, so the same object is rebound for each new row.
        /// </summary>
        private SQLiteCommand m_tokenAddCMD;
        /// <summary>
        /// Reusable update command, shared by every EditToken call in the same way.
        /// </summary>
        private SQLiteCommand m_tokenEditCMD;

        public DBTokenContentManager()
        {
            try
            {
                // Both commands are built before the schema step, so they are already assigned if
                // createScheTableIfNotExist throws into the catch below.
                m_tokenAddCMD = this.CreateInsertCommand();
                m_tokenEditCMD = this.CreateEditCommand();
                this.createScheTableIfNotExist();
            }
            catch (Exception e1)
            {
            }
        }

        private SQLiteCommand CreateInsertCommand()
        {
            // Group is double-quoted because GROUP is an SQL keyword. The command carries only its
            // text and parameter slots, with no connection attached here.
            SQLiteCommand cmd = new SQLiteCommand
                ("Insert into TokenContent(ID, Name, W, H, \"Group\", Duration, Image, Data, CompactData) " +
                "VALUES(@ID, @Name, @W, @H, @Group, @Duration, @Image, @Data, @CompactData)");
            // Each named parameter matches a placeholder in the text, and its value stays unset
            // until AddToken fills it.
            cmd.Parameters.Add(new SQLiteParameter("@ID"));
            cmd.Parameters.Add(new SQLiteParameter("@Name"));
            cmd.Parameters.Add(new SQLiteParameter("@W"));
            cmd.Parameters.Add(new SQLiteParameter("@H"));
            cmd.Parameters.Add(new SQLiteParameter("@Group"));
            cmd.Parameters.Add(new SQLiteParameter("@Duration"));
            cmd.Parameters.Add(new SQLiteParameter("@Image"));
            cmd.Parameters.Add(new SQLiteParameter("@Data"));
            cmd.Parameters.Add(new SQLiteParameter("@CompactData"));
            return cmd;
        }
        private SQLiteCommand CreateEditCommand()
        {
            // ID is both set and matched in the WHERE clause, so the row keeps its key and only
            // its other columns are overwritten.
            SQLiteCommand cmd = new SQLiteCommand("UPDATE TokenContent SET ID = @ID, Name = @Name, W = @W, H = @H, " +
                                                  "\"Group\" = @Group, Duration = @Duration, Image = @Image, Data = @Data, CompactData = @CompactData WHERE ID = @ID");
            cmd.Parameters.Add(new SQLiteParameter("@ID"));
            cmd.Parameters.Add(new SQLiteParameter("@Name"));
            cmd.Parameters.Add(new SQLiteParameter("@W"));
            cmd.Parameters.Add(new SQLiteParameter("@H"));
            cmd.Parameters.Add(new SQLiteParameter("@Group"));
            cmd.Parameters.Add(new SQLiteParameter("@Duration"));
            cmd.Parameters.Add(new SQLiteParameter("@Image"));
            cmd.Parameters.Add(new SQLiteParameter("@Data"));
            cmd.Parameters.Add(new SQLiteParameter("@CompactData"));
            return cmd;
        }

        /// <summary>
        /// Returns one TokenContent per row that converts without error, or an empty list when the
        /// table has no rows, so the result is never null.
        /// </summary>
        public List<TokenContent> getAllTokenContents()
        {
            DBMgrSQLite dbManager = new DBMgrSQLite(TokenLibrarySettings.SettingsDirectory + "test.db3");
            System.Data.DataTable dt = DBMgrSQLite.GetDataTable("Select * from TokenContent");
            // Looked up once for the IsNull checks below; it is null if the table has no
            // CompactData column.
            DataColumn dc = dt.Columns["CompactData"];

            // check whether dt has rows
            if (dt.Rows.Count > 0)
            {
                // prepare return list
                List<TokenContent> returnList = new List<TokenContent>();

                // add all rows to returnList
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Per-row try: a row that throws anywhere is logged and skipped so the
                    // remaining rows still load. One such case is a DBNull Image or Data value
                    // that fails the byte array cast.
                    try
                    {
                        TokenContent tempToken = new TokenContent();
                        tempToken.ID = Convert.ToInt32(dt.Rows[i]["ID"]);
                        tempToken.Name = dt.Rows[i]["Name"].ToString();
                        Size tempSize = new Size();
                        tempSize.Width = Convert.ToInt32(dt.Rows[i]["W"]);
                        tempSize.Height = Convert.ToInt32(dt.Rows[i]["H"]);
                        tempToken.DisplaySize = tempSize;
                        tempToken.Group = dt.Rows[i]["Group"].ToString();
                        tempToken.Duration = Convert.ToInt32(dt.Rows[i]["Duration"]);

                        // image
                        using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[i]["Image"]))
                        {
                            try
                            {
                                // Bitmap decodes whatever format the stored bytes hold; if
                                // decoding fails, a blank 16 by 16 bitmap stands in so TokenImage
                                // is never left unset.
                                tempToken.TokenImage = new Bitmap(ms);
                            }
                            catch (Exception e1)
                            {
                                tempToken.TokenImage = new Bitmap(16,16);
                            }
                        }

                        // data
                        using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[i]["Data"]))
                        {
                            // ToArray copies the stream's bytes, so the token receives its own
                            // array rather than the DataTable's buffer.
                            tempToken.setData(ms.ToArray());
                        }

                        // check compactdata null or not
                        try
                        {
                            // A real SQL NULL takes the else branch. If dc is null or the value is
                            // not a byte array, the exception goes to the catch below, which also
                            // stores null.
                            if (!(dt.Rows[i].IsNull(dc)))
                            {
                                // compact data loads
                                using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[i]["CompactData"]))
                                {
                                    tempToken.setCompactData(ms.ToArray());
                                }
                            }
                            else
                            {
                                tempToken.setCompactData(null);
                            }
                        }
                        catch (Exception e2)
                        {
                            tempToken.setCompactData(null);
                        }
                        returnList.Add(tempToken);
                    }
                    catch (Exception e)
                    {
                        // Writes the message, stack trace and source to the event log as an error
                        // entry.
                        GalraNo.EventLog.EventLogManager.AddNewLog(new GalraNo.EventLog.EventLogItem(e.Message, GalraNo.EventLog.EventLogItem.LogType.Error, e.StackTrace, e.Source));
                        continue; // coninue to process others!
                    }
                    
                }

                return returnList;
            }
            return new List<TokenContent>();
        }

        /// <summary>
        /// Matches index against SQLite's rowid, not the ID column. ID is declared int PRIMARY KEY
        /// rather than INTEGER PRIMARY KEY, so the two need not agree. Returns null when no row has
        /// that rowid. Unlike getAllTokenContents, a failing cast here propagates to the caller.
        /// </summary>
        public TokenContent getTokenContentAt(int index)
        {
            DBMgrSQLite dbManager = new DBMgrSQLite(TokenLibrarySettings.SettingsDirectory + "test.db3");
            System.Data.DataTable dt = DBMgrSQLite.GetDataTable("Select * from TokenContent Where rowid =\"" + index + "\"");
            DataColumn dc = dt.Columns["CompactData"];

            // check whether dt has rows
            if (dt.Rows.Count > 0)
            {
                // prepare return object
                TokenContent tempToken = new TokenContent();

                // fill fields
                tempToken.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
                tempToken.Name = dt.Rows[0]["Name"].ToString();
                Size tempSize = new Size();
                tempSize.Width = Convert.ToInt32(dt.Rows[0]["W"]);
                tempSize.Height = Convert.ToInt32(dt.Rows[0]["H"]);
                tempToken.DisplaySize = tempSize;
                tempToken.Group = dt.Rows[0]["Group"].ToString();
                tempToken.Duration = Convert.ToInt32(dt.Rows[0]["Duration"]);

                // image
                using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[0]["Image"]))
                {
                    try
                    {
                        tempToken.TokenImage = new Bitmap(ms);
                    }
                    catch (Exception e1)
                    {
                        tempToken.TokenImage = new Bitmap(16, 16);
                    }
                }

                // data
                using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[0]["Data"]))
                {
                    tempToken.setData(ms.ToArray());
                }

                // check compactdata null or not
                try
                {
                    if (!(dt.Rows[0].IsNull(dc)))
                    {
                        // compact data loads
                        using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[0]["CompactData"]))
                        {
                            tempToken.setCompactData(ms.ToArray());
                        }
                    }
                    else
                    {
                        tempToken.setCompactData(null);
                    }
                }
                catch (Exception e2)
                {
                    tempToken.setCompactData(null);
                }

                return tempToken;
            }
            return null;
        }

        /// <summary>
        /// Looks up by the ID key, so at most one row matches. A null result means the ID is free,
        /// which GenerateID relies on.
        /// </summary>
        public TokenContent getTokenByID(int ID)
        {
            DBMgrSQLite dbManager = new DBMgrSQLite(TokenLibrarySettings.SettingsDirectory + "test.db3");
            System.Data.DataTable dt = DBMgrSQLite.GetDataTable("Select * from TokenContent Where ID =\"" + ID + "\"");
            DataColumn dc = dt.Columns["CompactData"];

            // check whether dt has rows
            if (dt.Rows.Count > 0)
            {
                // prepare return object
                TokenContent tempToken = new TokenContent();

                // fill fields
                tempToken.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
                tempToken.Name = dt.Rows[0]["Name"].ToString();
                Size tempSize = new Size();
                tempSize.Width = Convert.ToInt32(dt.Rows[0]["W"]);
                tempSize.Height = Convert.ToInt32(dt.Rows[0]["H"]);
                tempToken.DisplaySize = tempSize;
                tempToken.Group = dt.Rows[0]["Group"].ToString();
                tempToken.Duration = Convert.ToInt32(dt.Rows[0]["Duration"]);

                // image
                using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[0]["Image"]))
                {
                    try
                    {
                        tempToken.TokenImage = new Bitmap(ms);
                    }
                    catch (Exception e1)
                    {
                        tempToken.TokenImage = new Bitmap(16, 16);
                    }
                }

                // data
                using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[0]["Data"]))
                {
                    tempToken.setData(ms.ToArray());
                }

                // check compactdata null or not
                try
                {
                    if (!(dt.Rows[0].IsNull(dc)))
                    {
                        // compact data loads
                        using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[0]["CompactData"]))
                        {
                            tempToken.setCompactData(ms.ToArray());
                        }
                    }
                    else
                    {
                        tempToken.setCompactData(null);
                    }
                }
                catch (Exception e2)
                {
                    tempToken.setCompactData(null);
                }

                return tempToken;
            }

            // if not found
            return null;
        }

        /// <summary>
        /// Deletes by rowid, with the same rowid versus ID distinction as getTokenContentAt, and
        /// returns the value from ExecuteNonQuery unchanged.
        /// </summary>
        public int deleteTokenContentAt(int index)
        {
            // error: -1, success: 1
            DBMgrSQLite dbManager = new DBMgrSQLite(TokenLibrarySettings.SettingsDirectory + "test.db3");
            int eff = DBMgrSQLite.ExecuteNonQuery("Delete from TokenContent Where rowid =\"" + index + "\"");
            return eff;
        }

        /// <summary>
        /// Deletes the row whose primary key equals ID; when no row matches, nothing is removed.
        /// </summary>
        public int deleteTokenContentByID(int ID)
        {
            // error: -1, success: 1
            DBMgrSQLite dbManager = new DBMgrSQLite(TokenLibrarySettings.SettingsDirectory + "test.db3");
            int eff = DBMgrSQLite.ExecuteNonQuery("Delete from TokenContent Where ID =\"" + ID + "\"");
            return eff;
        }

        public int getRowCount()
        {
            try
            {
                DBMgrSQLite dbManager = new DBMgrSQLite(TokenLibrarySettings.SettingsDirectory + "test.db3");
                // The COUNT(*) scalar is turned into a string and parsed in base 10. Any
                // exception, including a null scalar failing ToString, yields -1.
                int i = Convert.ToInt32(DBMgrSQLite.ExecuteScalar("SELECT COUNT(*) FROM TokenContent").ToString(), 10);
                return i;
            }
            catch {
                return -1;
            }
        }

        /// <summary>
        /// Called from the constructor so the table and its CompactData column are in place before
        /// any read or write; returns true on both paths.
        /// </summary>
        public bool createScheTableIfNotExist()
        {
            DBMgrSQLite dbManager = new DBMgrSQLite(TokenLibrarySettings.SettingsDirectory + "test.db3");
            // A null scalar means sqlite_master lists no table of that name, so the full schema is
            // created with ID as primary key. Otherwise the CompactData blob column is added to
            // the existing table.
            if (DBMgrSQLite.ExecuteScalar("SELECT name FROM sqlite_master WHERE type='table' AND name='TokenContent'") == null)
            {
                // create table
                DBMgrSQLite.ExecuteNonQuery("Create Table TokenContent(ID int NOT NULL, Name text, W int, H int, \"Group\" text, " +
                                            "Duration int, Image blob, Data blob, CompactData blob, PRIMARY KEY (ID))");
            }
            else
            {
                // Table already created: add the CompactData field
                DBMgrSQLite.ExecuteNonQuery("ALTER TABLE TokenContent ADD COLUMN CompactData blob");
            }
            return true;
        }

        public bool EditToken(TokenContent token)
        {
            // Only positive IDs are edited; a zero or negative ID returns false without touching
            // the database.
            if (token.ID > 0)
            {
                DBMgrSQLite dbManager = new DBMgrSQLite(TokenLibrarySettings.SettingsDirectory + "test.db3");

                m_tokenEditCMD.Parameters["@ID"].Value = token.ID;
                m_tokenEditCMD.Parameters["@Name"].Value = token.Name;
                m_tokenEditCMD.Parameters["@W"].Value = token.DisplaySize.Width;
                m_tokenEditCMD.Parameters["@H"].Value = token.DisplaySize.Height;
                m_tokenEditCMD.Parameters["@Group"].Value = token.Group;
                m_tokenEditCMD.Parameters["@Duration"].Value = token.Duration;

                using (MemoryStream ms = new MemoryStream())
                {
                    // The image is always re-encoded as PNG, whatever format it was loaded from,
                    // so stored image bytes are PNG after any edit.
                    token.TokenImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    m_tokenEditCMD.Parameters["@Image"].Value = ms.ToArray();
                }
                m_tokenEditCMD.Parameters["@Data"].Value = token.getData();
                m_tokenEditCMD.Parameters["@CompactData"].Value = token.getCompactData();
                int eff = DBMgrSQLite.ExecuteNonQuery(m_tokenEditCMD);
                // Only -1 counts as failure. Any other result, including 0 when no row has that
                // ID, returns true.
                if (eff == -1)
                    return false;
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Starts from the row count plus one and steps upward until getTokenByID finds no row.
        /// Example: three rows with IDs 1, 2 and 4 give a start of 4; ID 4 is taken, so 5 is
        /// returned. If getRowCount returns -1, the search starts at 0.
        /// </summary>
        public int GenerateID()
        {
            int i = getRowCount() + 1;
            while (getTokenByID(i) != null)
            {
                ++i;
            }
            return i;
        }
        public bool AddToken(TokenContent token)
        {
            DBMgrSQLite dbManager = new DBMgrSQLite(TokenLibrarySettings.SettingsDirectory + "test.db3");
            // The generated ID is written into the caller's token before the insert, so the token
            // keeps it even when AddToken returns false.
            token.ID = GenerateID();
            m_tokenAddCMD.Parameters["@ID"].Value = token.ID;
            m_tokenAddCMD.Parameters["@Name"].Value = token.Name;
            m_tokenAddCMD.Parameters["@W"].Value = token.DisplaySize.Width;
            m_tokenAddCMD.Parameters["@H"].Value = token.DisplaySize.Height;
            m_tokenAddCMD.Parameters["@Group"].Value = token.Group;
            m_tokenAddCMD.Parameters["@Duration"].Value = token.Duration;

            using (MemoryStream ms = new MemoryStream())
            {
                // Encoded as PNG, the same format EditToken writes, so the read methods decode one
                // format for every saved token.
                token.TokenImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                m_tokenAddCMD.Parameters["@Image"].Value = ms.ToArray();
            }
            m_tokenAddCMD.Parameters["@Data"].Value = token.getData();
            m_tokenAddCMD.Parameters["@CompactData"].Value = token.getCompactData();

            // -1 from ExecuteNonQuery means failure; any other value is reported as success.
            int eff = DBMgrSQLite.ExecuteNonQuery(m_tokenAddCMD);
            if (eff == -1)
                return false;
            else
                return true;
        }
    }
}
