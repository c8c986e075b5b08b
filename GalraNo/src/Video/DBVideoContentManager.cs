/*
 * Stores video entries in a SQLite table VideoContent inside test.db3 in the settings directory.
 * Each entry holds name, description, display size, modification text, duration, a thumbnail
 * image, path and file size. The constructor prepares reusable insert and update commands and
 * makes sure the table exists with a Description column. Reads turn rows into VideoContent
 * objects, decoding image blobs into Bitmaps with a blank 16x16 fallback. AddVideo picks a new ID
 * through GenerateID, which probes upward from the row count using getVideoByID. Lookups and
 * deletes work either by SQLite rowid or by the ID column.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing;
using GalraNo.Utilities;

namespace GalraNo.Video
{
    /// <summary>
    /// Every public method first constructs a DBMgrSQLite on the same test.db3 path, then calls its
    /// static query methods.
    /// </summary>
    public class DBVideoContentManager
    {
        /// <summary>
        /// Both commands are built once per instance and have their parameter values overwritten on
        /// each AddVideo or editVideo call. Calls on one instance should therefore not be
        /// interleaved.
        /// </summary>
        private SQLiteCommand m_VideoAddCMD;
        private SQLiteCommand m_VideoEditCMD;

        public DBVideoContentManager()
        {
            m_VideoAddCMD = CreateInsertCommand();
            m_VideoEditCMD = CreateEditCommand();
            // Runs after the commands are built, so any later call finds the table, including the
            // Description column.
            createScheTableIfNotExist();
        }

        private SQLiteCommand CreateInsertCommand()
        {
            // The column list and the VALUES list share the same order. Parameters are then set by
            // name, so the order in which they are added does not matter.
            SQLiteCommand result = new SQLiteCommand("Insert into VideoContent" +
                "(ID, Name, W, H, LastModified,Duration, Image, Path, Size, Description) VALUES" +
                "(@ID, @Name, @W, @H, @LastModified, @Duration, @Image, @Path, @Size,@Description)");
            result.Parameters.Add(new SQLiteParameter("@ID"));
            result.Parameters.Add(new SQLiteParameter("@Name"));
            result.Parameters.Add(new SQLiteParameter("@W"));
            result.Parameters.Add(new SQLiteParameter("@H"));
            result.Parameters.Add(new SQLiteParameter("@LastModified"));
            result.Parameters.Add(new SQLiteParameter("@Duration"));
            result.Parameters.Add(new SQLiteParameter("@Image"));
            result.Parameters.Add(new SQLiteParameter("@Path"));
            result.Parameters.Add(new SQLiteParameter("@Size"));
            result.Parameters.Add(new SQLiteParameter("@Description"));
            return result;
        }

        private SQLiteCommand CreateEditCommand()
        {
            // @ID appears in both SET and WHERE with the same value, so the ID never changes. The
            // matched row is rewritten in full, image included.
            SQLiteCommand result = new SQLiteCommand("UPDATE VideoContent SET ID = @ID, Name = @Name, W = @W, H = @H, LastModified = @LastModified, Duration = @Duration, Image = @Image, PATH = @Path, Size = @Size, Description = @Description WHERE ID = @ID");
            result.Parameters.Add(new SQLiteParameter("@ID"));
            result.Parameters.Add(new SQLiteParameter("@Name"));
            result.Parameters.Add(new SQLiteParameter("@W"));
            result.Parameters.Add(new SQLiteParameter("@H"));
            result.Parameters.Add(new SQLiteParameter("@LastModified"));
            result.Parameters.Add(new SQLiteParameter("@Duration"));
            result.Parameters.Add(new SQLiteParameter("@Image"));
            result.Parameters.Add(new SQLiteParameter("@Path"));
            result.Parameters.Add(new SQLiteParameter("@Size"));
            result.Parameters.Add(new SQLiteParameter("@Description"));
            return result;
        }

        public List<VideoContent> getAllVideoContents()
        {
            Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
            // The extra FileSize column is a CAST copy of Size, and VideoSize is read from it
            // rather than from the raw Size column.
            DataTable dtb = DBMgrSQLite.GetDataTable("Select *, CAST(Size AS INTEGER) AS FileSize from VideoContent");
            // An empty table yields a new empty list, never null.
            if (dtb.Rows.Count > 0)
            {
                List<VideoContent> res = new List<VideoContent>();
                for (int i = 0; i < dtb.Rows.Count; i++)
                {
                    // Each row is parsed in its own try block. A row that fails conversion, for
                    // example one whose Image is not a byte array, is logged and skipped while the
                    // other rows are still returned.
                    try
                    {
                        VideoContent vc = new VideoContent();
                        vc.ID = Convert.ToInt32(dtb.Rows[i]["ID"]);
                        vc.Name = dtb.Rows[i]["Name"].ToString();
                        vc.Description = dtb.Rows[i]["Description"].ToString();
                        Size displaysize = new Size();
                        displaysize.Width = Convert.ToInt32(dtb.Rows[i]["W"]);
                        displaysize.Height = Convert.ToInt32(dtb.Rows[i]["H"]);
                        vc.DisplaySize = displaysize;
                        vc.LastModified = dtb.Rows[i]["LastModified"].ToString();
                        vc.Duration = Convert.ToInt32(dtb.Rows[i]["Duration"]);
                        using (MemoryStream stream = new MemoryStream((byte[])dtb.Rows[i]["Image"]))
                        {
                            try
                            {
                                // The decoded bitmap is copied into a new Bitmap before the stream
                                // is disposed. GDI+ bitmaps built from a stream need that stream
                                // kept open, but the copy does not.
                                using (Bitmap loaded = new Bitmap(stream))
                                {
                                    vc.Image = new Bitmap(loaded);
                                }
                            }
                            catch (Exception ee)
                            {
                                // An image that cannot be decoded becomes a blank 16x16 bitmap
                                // instead of failing the row.
                                vc.Image = new Bitmap(16, 16);
                            }
                        }
                        vc.VideoPath = dtb.Rows[i]["Path"].ToString();
                        // Read as Int64 so sizes above Int32 range survive.
                        vc.VideoSize = Convert.ToInt64(dtb.Rows[i]["FileSize"]);
                        res.Add(vc);
                    }
                    catch (Exception ex)
                    {
                        EventLog.EventLogManager.AddNewLog(
                                new EventLog.EventLogItem(ex.Message, EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));

                    }
                }
                return res;
            }
            return new List<VideoContent>();
        }
        public VideoContent getVideoContentAt(int index)
        {
            Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
            // Matches SQLite's internal rowid, not the ID column; the two can differ once rows
            // have been deleted. The index is inserted as a quoted literal and compared with
            // rowid.
            DataTable dtb = DBMgrSQLite.GetDataTable("Select *, CAST(Size AS INTEGER) AS FileSize from VideoContent Where rowid =\"" + index + "\"");
            if (dtb.Rows.Count > 0)
            {
                VideoContent vc = new VideoContent();
                vc.ID = Convert.ToInt32(dtb.Rows[0]["ID"]);
                vc.Name = dtb.Rows[0]["Name"].ToString();
                vc.Description = dtb.Rows[0]["Description"].ToString();
                Size displaysize = new Size();
                displaysize.Width = Convert.ToInt32(dtb.Rows[0]["W"]);
                displaysize.Height = Convert.ToInt32(dtb.Rows[0]["H"]);
                vc.DisplaySize = displaysize;
                vc.LastModified = dtb.Rows[0]["LastModified"].ToString();
                vc.Duration = Convert.ToInt32(dtb.Rows[0]["Duration"]);
                using (MemoryStream stream = new MemoryStream((byte[])dtb.Rows[0]["Image"]))
                {
                    try
                    {
                        using (Bitmap loaded = new Bitmap(stream))
                        {
                            vc.Image = new Bitmap(loaded);
                        }
                    }
                    catch (Exception ee)
                    {
                        vc.Image = new Bitmap(16, 16);
                    }
                }
                vc.VideoPath = dtb.Rows[0]["Path"].ToString();
                vc.VideoSize = Convert.ToInt64(dtb.Rows[0]["FileSize"]);
                return vc;
            }
            // Null when no row has that rowid. A row with a null Image throws here, because this
            // method has no per-row try block.
            return null;
        }

        public VideoContent getVideoByID(int ID)
        {
            Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
            // Looks up by the ID primary key. GenerateID relies on its null result to find a free
            // ID.
            DataTable dtb = DBMgrSQLite.GetDataTable("Select *, CAST(Size AS INTEGER) AS FileSize from VideoContent Where ID =\"" + ID + "\"");
            if (dtb.Rows.Count > 0)
            {
                VideoContent vc = new VideoContent();
                vc.ID = Convert.ToInt32(dtb.Rows[0]["ID"]);
                vc.Name = dtb.Rows[0]["Name"].ToString();
                vc.Description = dtb.Rows[0]["Description"].ToString();
                Size displaysize = new Size();
                displaysize.Width = Convert.ToInt32(dtb.Rows[0]["W"]);
                displaysize.Height = Convert.ToInt32(dtb.Rows[0]["H"]);
                vc.DisplaySize = displaysize;
                vc.LastModified = dtb.Rows[0]["LastModified"].ToString();
                vc.Duration = Convert.ToInt32(dtb.Rows[0]["Duration"]);
                using (MemoryStream stream = new MemoryStream((byte[])dtb.Rows[0]["Image"]))
                {
                    try
                    {
                        using (Bitmap loaded = new Bitmap(stream))
                        {
                            vc.Image = new Bitmap(loaded);
                        }
                    }
                    catch (Exception ee)
                    {
                        vc.Image = new Bitmap(16, 16);
                    }
                }
                vc.VideoPath = dtb.Rows[0]["Path"].ToString();
                vc.VideoSize = Convert.ToInt64(dtb.Rows[0]["FileSize"]);
                return vc;
            }
            return null;
        }

        public VideoContent FindVideoByName(string Name)
        {
            Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
            // A null Name is treated as empty, and single quotes are doubled, so it's becomes
            // 'it''s'. Only the first matching row is returned.
            DataTable dtb = DBMgrSQLite.GetDataTable("Select *, CAST(Size AS INTEGER) AS FileSize from VideoContent Where Name ='" + (Name ?? "").Replace("'", "''") + "'");
            if (dtb.Rows.Count > 0)
            {
                VideoContent vc = new VideoContent();
                vc.ID = Convert.ToInt32(dtb.Rows[0]["ID"]);
                vc.Name = dtb.Rows[0]["Name"].ToString();
                vc.Description = dtb.Rows[0]["Description"].ToString();
                Size displaysize = new Size();
                displaysize.Width = Convert.ToInt32(dtb.Rows[0]["W"]);
                displaysize.Height = Convert.ToInt32(dtb.Rows[0]["H"]);
                vc.DisplaySize = displaysize;
                vc.LastModified = dtb.Rows[0]["LastModified"].ToString();
                vc.Duration = Convert.ToInt32(dtb.Rows[0]["Duration"]);
                using (MemoryStream stream = new MemoryStream((byte[])dtb.Rows[0]["Image"]))
                {
                    try
                    {
                        using (Bitmap loaded = new Bitmap(stream))
                        {
                            vc.Image = new Bitmap(loaded);
                        }
                    }
                    catch (Exception ee)
                    {
                        vc.Image = new Bitmap(16, 16);
                    }
                }
                vc.VideoPath = dtb.Rows[0]["Path"].ToString();
                vc.VideoSize = Convert.ToInt64(dtb.Rows[0]["FileSize"]);
                return vc;
            }
            return null;
        }

        /// <summary>
        /// Removes by rowid and passes back whatever ExecuteNonQuery returns.
        /// </summary>
        public int deleteVideoContentAt(int index)
        {
            Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
            int result = DBMgrSQLite.ExecuteNonQuery("Delete from VideoContent Where rowid =\"" + index + "\"");
            return result;
        }
        public int deleteVideoContentByID(int ID)
        {
            Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
            // Removes by the ID column rather than by rowid.
            int result = DBMgrSQLite.ExecuteNonQuery("Delete from VideoContent Where ID =\"" + ID + "\"");
            return result;

        }

        /// <summary>
        /// Counts every row. Any failure, such as a missing table, returns -1, and GenerateID then
        /// starts its search at 0.
        /// </summary>
        public int getRowCount()
        {
            try
            {
                Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
                int result =
                    Convert.ToInt32(DBMgrSQLite.ExecuteScalar("SELECT COUNT(*) FROM VideoContent").ToString(), 10);
                return result;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// A first run creates the table with every column, including Description. A table that
        /// already exists gets the Description column only when it lacks it. Always returns true.
        /// </summary>
        public bool createScheTableIfNotExist()
        {
            Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
            // A null scalar means sqlite_master has no table of that name, so the full schema is
            // created with ID as primary key.
            if (DBMgrSQLite.ExecuteScalar("SELECT name FROM sqlite_master WHERE type='table' AND name='VideoContent'") == null)
            {
                DBMgrSQLite.ExecuteNonQuery("Create Table VideoContent(ID int NOT NULL, "
                    + "Name text, W int, H int, LastModified text, Duration int, Image blob, Path text, Size int, Description text, "
                    + "PRIMARY KEY (ID))");

            }
            else if (!DBMgrSQLite.ExecuteScalar("SELECT sql FROM sqlite_master WHERE type='table' AND name='VideoContent'").ToString().Contains("Description"))
            {
                DBMgrSQLite.ExecuteNonQuery("ALTER TABLE VideoContent ADD COLUMN Description TEXT");
            }
            return true;
        }

        public bool editVideo(VideoContent Video)
        {
            // An ID of 0 or less returns false without touching the database.
            if (Video.ID > 0)
            {
                Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
                m_VideoEditCMD.Parameters["@ID"].Value = Video.ID;
                m_VideoEditCMD.Parameters["@Name"].Value = Video.Name;
                m_VideoEditCMD.Parameters["@Description"].Value = Video.Description;
                m_VideoEditCMD.Parameters["@W"].Value = Video.DisplaySize.Width;
                m_VideoEditCMD.Parameters["@H"].Value = Video.DisplaySize.Height;
                m_VideoEditCMD.Parameters["@LastModified"].Value = Video.LastModified;
                m_VideoEditCMD.Parameters["@Duration"].Value = Video.Duration;
                using (MemoryStream stream = new MemoryStream())
                {
                    // The image is always stored as PNG bytes, so Video.Image must be set.
                    Video.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    m_VideoEditCMD.Parameters["@Image"].Value = stream.ToArray();
                }
                m_VideoEditCMD.Parameters["@Path"].Value = Video.VideoPath;
                m_VideoEditCMD.Parameters["@Size"].Value = Video.VideoSize;
                int result = DBMgrSQLite.ExecuteNonQuery(m_VideoEditCMD);
                // Only -1 counts as failure. Any other result returns true, including an update
                // that matched no row.
                if (result == -1)
                    return false;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Starts at row count + 1 and steps past IDs already taken, running one getVideoByID query
        /// per step. Example: rows with IDs 1, 2 and 4 give a count of 3, so the search starts at
        /// 4; 4 is taken and 5 is free, so the result is 5.
        /// </summary>
        public int GenerateID()
        {
            int result = getRowCount() + 1;
            while (getVideoByID(result) != null)
            {
                result++;
            }
            return result;
        }

        public bool AddVideo(VideoContent Video)
        {
            Utilities.DBMgrSQLite mgr = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "test.db3");
            // Overwrites any ID already on the object. The caller's VideoContent carries the new
            // ID after the call.
            Video.ID = GenerateID();
            m_VideoAddCMD.Parameters["@ID"].Value = Video.ID;
            m_VideoAddCMD.Parameters["@Name"].Value = Video.Name;
            m_VideoAddCMD.Parameters["@Description"].Value = Video.Description;
            m_VideoAddCMD.Parameters["@W"].Value = Video.DisplaySize.Width;
            m_VideoAddCMD.Parameters["@H"].Value = Video.DisplaySize.Height;
            m_VideoAddCMD.Parameters["@LastModified"].Value = Video.LastModified;
            m_VideoAddCMD.Parameters["@Duration"].Value = Video.Duration;
            using (MemoryStream stream = new MemoryStream())
            {
                Video.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                m_VideoAddCMD.Parameters["@Image"].Value = stream.ToArray();
            }
            m_VideoAddCMD.Parameters["@Path"].Value = Video.VideoPath;
            m_VideoAddCMD.Parameters["@Size"].Value = Video.VideoSize;
            // As in editVideo, only a -1 result from ExecuteNonQuery is reported as false.
            int result = DBMgrSQLite.ExecuteNonQuery(m_VideoAddCMD);
            if (result == -1)
                return false;
            return true;
        }
    }
}
