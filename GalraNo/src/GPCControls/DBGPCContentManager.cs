/*
 * Stores and loads GPCContent records in a SQLite table named GPCContent. The table lives in
 * GPCTempletes.db3 under the settings directory. Each public method first constructs a DBMgrSQLite
 * for that file and then calls its static helpers. Reads turn a DataTable row into a GPCContent,
 * decoding the Image blob into a Bitmap and passing the Data blob to setData. Writes go through
 * two parameterized commands built once in the constructor and refilled on every call, storing the
 * image as PNG bytes and the data as the bytes from getData. New records get an ID from
 * GenerateID, which probes upward from the row count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Drawing;
using GalraNo.Utilities;
using System.IO;
using DalmeRio.GPCControls;

namespace GalraNo.GPCControls
{
    public class DBGPCContentManager
    {
        /// <summary>
        /// Prepared insert and update commands shared by every AddGPC and EditGPC call on this
        /// instance; each call overwrites all eight parameter values before executing.
        /// </summary>
        private SQLiteCommand m_GPCAddCMD;
        private SQLiteCommand m_GPCEditCMD;
        public DBGPCContentManager()
        {
            // The commands are only built here, with no connection attached; the table check runs
            // last, so the table exists before any other method of this instance queries it.
            m_GPCAddCMD = CreateInsertCommand();
            m_GPCEditCMD = CreateEditCommand();
            createScheTableIfNotExist();
        }

        private SQLiteCommand CreateInsertCommand()
        {
            SQLiteCommand cmd = new SQLiteCommand("Insert into GPCContent(ID, Name, W, H, \"Group\", Duration, Image, Data) VALUES(@ID, @Name, @W, @H, @Group, @Duration, @Image, @Data)");
            cmd.Parameters.Add(new SQLiteParameter("@ID"));
            cmd.Parameters.Add(new SQLiteParameter("@Name"));
            cmd.Parameters.Add(new SQLiteParameter("@W"));
            cmd.Parameters.Add(new SQLiteParameter("@H"));
            cmd.Parameters.Add(new SQLiteParameter("@Group"));
            cmd.Parameters.Add(new SQLiteParameter("@Duration"));
            cmd.Parameters.Add(new SQLiteParameter("@Image"));
            cmd.Parameters.Add(new SQLiteParameter("@Data"));
            return cmd;
        }
        private SQLiteCommand CreateEditCommand()
        {
            // ID is both set and matched, so the update keeps the key as it is and only rewrites
            // the other columns of the row with that ID; if no row has it, nothing changes.
            SQLiteCommand cmd = new SQLiteCommand("UPDATE GPCContent SET ID = @ID, Name = @Name, W = @W, H = @H, \"Group\" = @Group, Duration = @Duration, Image = @Image, Data = @Data WHERE ID = @ID");
            cmd.Parameters.Add(new SQLiteParameter("@ID"));
            cmd.Parameters.Add(new SQLiteParameter("@Name"));
            cmd.Parameters.Add(new SQLiteParameter("@W"));
            cmd.Parameters.Add(new SQLiteParameter("@H"));
            cmd.Parameters.Add(new SQLiteParameter("@Group"));
            cmd.Parameters.Add(new SQLiteParameter("@Duration"));
            cmd.Parameters.Add(new SQLiteParameter("@Image"));
            cmd.Parameters.Add(new SQLiteParameter("@Data"));
            return cmd;
        }






        /// <summary>
        /// Returns every row that converts cleanly, or an empty list when the table is empty. A row
        /// whose conversion throws, for example a DBNull Image failing the byte[] cast, is logged
        /// and left out rather than aborting the whole load.
        /// </summary>
        public List<GPCContent> getAllGPCContents()
        {
            DBMgrSQLite db = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "GPCTempletes.db3");
           
            System.Data.DataTable data = DBMgrSQLite.GetDataTable("Select * from GPCContent");
            if (data.Rows.Count > 0)
            {
                List<GPCContent> list = new List<GPCContent>();

                for (int i = 0; i < data.Rows.Count; i++)
                {
                    try
                    {
                        GPCContent GPC = new GPCContent();
                        GPC.ID = Convert.ToInt32(data.Rows[i]["ID"]);
                        GPC.Name = data.Rows[i]["Name"].ToString();
                        GPC.DisplaySize = new Size() { Width = Convert.ToInt32(data.Rows[i]["W"]), Height = Convert.ToInt32(data.Rows[i]["H"]) };
                        GPC.Group = data.Rows[i]["Group"].ToString();
                        GPC.Duration = Convert.ToInt32(data.Rows[i]["Duration"]);
                        // GDI+ needs the source stream for a Bitmap loaded from it, so the decoded
                        // image is copied into a new Bitmap that stays valid after the stream and
                        // the loaded bitmap are disposed.
                        using (MemoryStream stream = new MemoryStream((byte[])data.Rows[i]["Image"]))
                        using (Bitmap loaded = new Bitmap(stream))
                        {
                            GPC.Image = new Bitmap(loaded);
                        }
                        using (MemoryStream stream = new MemoryStream((byte[])data.Rows[i]["Data"]))
                        {
                            // ToArray hands setData a fresh copy of the blob bytes.
                            GPC.setData(stream.ToArray());
                        }
                        list.Add(GPC);
                    }
                    catch (Exception ex)
                    {

                        EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                    }
                }
                return list;
            }
            else
                return new List<GPCContent>();
        }


        /// <summary>
        /// Looks up by SQLite's rowid, which is separate from the ID column because ID is declared
        /// int, not INTEGER, and so does not alias rowid. Returns null when no row matches; unlike
        /// getAllGPCContents, a failing conversion throws to the caller.
        /// </summary>
        public GPCContent getGPCContentAt(int index)
        {
            DBMgrSQLite db = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "GPCTempletes.db3");
            System.Data.DataTable data = DBMgrSQLite.GetDataTable("Select * from GPCContent Where rowid =\"" + index + "\"");
            if (data.Rows.Count > 0)
            {
                GPCContent GPC = new GPCContent();
                GPC.ID = Convert.ToInt32(data.Rows[0]["ID"]);
                GPC.Name = data.Rows[0]["Name"].ToString();
                GPC.DisplaySize = new Size() { Width = Convert.ToInt32(data.Rows[0]["W"]), Height = Convert.ToInt32(data.Rows[0]["H"]) };
                GPC.Group = data.Rows[0]["Group"].ToString();
                GPC.Duration = Convert.ToInt32(data.Rows[0]["Duration"]);
                using (MemoryStream stream = new MemoryStream((byte[])data.Rows[0]["Image"]))
                using (Bitmap loaded = new Bitmap(stream))
                {
                    GPC.Image = new Bitmap(loaded);
                }
                using (MemoryStream stream = new MemoryStream((byte[])data.Rows[0]["Data"]))
                {
                    GPC.setData(stream.ToArray());
                }
                return GPC;
            }
            else
                return null;
        }
        /// <summary>
        /// Same conversion as getGPCContentAt but matched on the ID column; GenerateID relies on
        /// its null result to find a free ID.
        /// </summary>
        public GPCContent getGPCByID(int ID)
        {
            DBMgrSQLite db = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "GPCTempletes.db3");
            System.Data.DataTable data = DBMgrSQLite.GetDataTable("Select * from GPCContent Where ID =\"" + ID + "\"");
            if (data.Rows.Count > 0)
            {
                GPCContent GPC = new GPCContent();
                GPC.ID = Convert.ToInt32(data.Rows[0]["ID"]);
                GPC.Name = data.Rows[0]["Name"].ToString();
                GPC.DisplaySize = new Size() { Width = Convert.ToInt32(data.Rows[0]["W"]), Height = Convert.ToInt32(data.Rows[0]["H"]) };
                GPC.Group = data.Rows[0]["Group"].ToString();
                GPC.Duration = Convert.ToInt32(data.Rows[0]["Duration"]);
                using (MemoryStream stream = new MemoryStream((byte[])data.Rows[0]["Image"]))
                using (Bitmap loaded = new Bitmap(stream))
                {
                    GPC.Image = new Bitmap(loaded);
                }
                using (MemoryStream stream = new MemoryStream((byte[])data.Rows[0]["Data"]))
                {
                    GPC.setData(stream.ToArray());
                }
                return GPC;
            }
            else
                return null;
        }


        /// <summary>
        /// Deletes by rowid and returns whatever ExecuteNonQuery reports; deleteGPCContentByID
        /// below matches the ID column instead.
        /// </summary>
        public int deleteGPCContentAt(int index)
        {
            DBMgrSQLite db = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "GPCTempletes.db3");
            int result = DBMgrSQLite.ExecuteNonQuery("Delete from GPCContent Where rowid =\"" + index + "\"");
            return result;
        }
        public int deleteGPCContentByID(int ID)
        {
            DBMgrSQLite db = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "GPCTempletes.db3");
            int result = DBMgrSQLite.ExecuteNonQuery("Delete from GPCContent Where ID =\"" + ID + "\"");
            return result;
        }

        /// <summary>
        /// Returns the number of rows in GPCContent, or -1 if the query or the parse throws; the
        /// scalar is turned into text and parsed as base 10.
        /// </summary>
        public int getRowCount()
        {
            try
            {

                DBMgrSQLite db = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "GPCTempletes.db3");
                int intResult = Convert.ToInt32(DBMgrSQLite.ExecuteScalar("SELECT COUNT(*) FROM GPCContent").ToString(), 10);
                return intResult;

            }
            catch
            {
                return -1;
            }
        }



        /// <summary>
        /// Creates the table only when sqlite_master lists no table of that name, so repeated calls
        /// leave an existing table alone; the result is always true.
        /// </summary>
        public bool createScheTableIfNotExist()
        {
            DBMgrSQLite db = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "GPCTempletes.db3");
            if (DBMgrSQLite.ExecuteScalar("SELECT name FROM sqlite_master WHERE type='table' AND name='GPCContent'") == null)
            {

                // Group is quoted because it is an SQL keyword. ID is the primary key, so a
                // duplicate ID is rejected; AddGPC relies on GenerateID to avoid one.
                DBMgrSQLite.ExecuteNonQuery("Create Table GPCContent(ID int NOT NULL, Name text, W int, H int, \"Group\" text, Duration int, Image blob, Data blob, PRIMARY KEY (ID))");
            }
            return true;
        }


        /// <summary>
        /// Rewrites the row whose ID equals GPC.ID. An ID of zero or below returns false without
        /// touching the database. GPC.Image must be non-null because it is saved as PNG.
        /// </summary>
        public bool EditGPC(DalmeRio.GPCControls.GPCContent GPC)
        {
            if (GPC.ID > 0)
            {
                DBMgrSQLite db = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "GPCTempletes.db3");

                m_GPCEditCMD.Parameters["@ID"].Value = GPC.ID;
                m_GPCEditCMD.Parameters["@Name"].Value = GPC.Name;
                m_GPCEditCMD.Parameters["@W"].Value = GPC.DisplaySize.Width;
                m_GPCEditCMD.Parameters["@H"].Value = GPC.DisplaySize.Height;
                m_GPCEditCMD.Parameters["@Group"].Value = GPC.Group;
                m_GPCEditCMD.Parameters["@Duration"].Value = GPC.Duration;
                using (MemoryStream stream = new MemoryStream())
                {
                    GPC.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    m_GPCEditCMD.Parameters["@Image"].Value = stream.ToArray();
                }
                m_GPCEditCMD.Parameters["@Data"].Value = GPC.getData();
                int result = DBMgrSQLite.ExecuteNonQuery(m_GPCEditCMD);
                // Only -1 counts as failure; any other count, including 0 when no row had that ID,
                // yields true.
                if (result == -1)
                    return false;
                else
                    return true;
            }
            
            

            return false;
        }

        /// <summary>
        /// Starts at the row count plus one and steps up until getGPCByID finds nothing. Example:
        /// IDs 1, 2 and 4 give a count of 3, so 4 is tried and found, and 5 is returned. If
        /// getRowCount returns -1, the search starts at 0.
        /// </summary>
        public int GenerateID()
        {
            int ID = getRowCount() + 1;
            while (getGPCByID(ID) != null)
                ID++;
            return ID;

        }
        /// <summary>
        /// Always overwrites GPC.ID with a fresh ID before inserting, so after the call the
        /// caller's object carries the stored ID.
        /// </summary>
        public bool AddGPC(DalmeRio.GPCControls.GPCContent GPC)
        {
            DBMgrSQLite db = new DBMgrSQLite(GalraNoSettings.SettingsDirectory + "GPCTempletes.db3");
          
            GPC.ID = GenerateID();
            m_GPCAddCMD.Parameters["@ID"].Value = GPC.ID;
            m_GPCAddCMD.Parameters["@Name"].Value = GPC.Name;
            m_GPCAddCMD.Parameters["@W"].Value = GPC.DisplaySize.Width;
            m_GPCAddCMD.Parameters["@H"].Value = GPC.DisplaySize.Height;
            m_GPCAddCMD.Parameters["@Group"].Value = GPC.Group;
            m_GPCAddCMD.Parameters["@Duration"].Value = GPC.Duration;
            using (MemoryStream stream = new MemoryStream())
            {
                GPC.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                m_GPCAddCMD.Parameters["@Image"].Value = stream.ToArray();
            }
            m_GPCAddCMD.Parameters["@Data"].Value = GPC.getData();
            int result = DBMgrSQLite.ExecuteNonQuery(m_GPCAddCMD);
            if (result == -1)
                return false;
            else
                return true;
        }
    }
}
