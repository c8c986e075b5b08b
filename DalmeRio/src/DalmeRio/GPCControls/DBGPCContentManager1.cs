/*
 * Stores and loads GPC records in the GPCContent table of GPCTempletes.db3 under
 * GPCSettings.GPCPath, going through the static methods of GPCDBMgrSQLite. The constructor first
 * builds the reusable INSERT and UPDATE commands and then creates the table if it is missing, so
 * the table exists before any other call. The read methods turn each row into a GPCContent,
 * decoding the Image blob into a Bitmap and passing the Data blob to setData. AddGPC gets a new
 * key from GenerateID, and EditGPC overwrites the row whose ID matches. The two command objects
 * are kept as fields and reused, with their parameter values overwritten on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalmeRio.GPCControls;
using DalmeRio.OBMELIAControls;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Drawing;

namespace DalmeRio.GPCControls
{
    public class DBGPCContentManager1
    {
        /// <summary>
        /// Each command is built once with no connection and gets a fresh set of parameter values
        /// on every AddGPC or EditGPC call.
        /// </summary>
        private SQLiteCommand m_GPCAddCMD;
        private SQLiteCommand m_GPCEditCMD;

        public DBGPCContentManager1()
        {
            m_GPCAddCMD = CreateInsertCommand();
            m_GPCEditCMD = CreateEditCommand();
            createScheTableIfNotExist();
        }

        //创建Insert命令
        private SQLiteCommand CreateInsertCommand()
        {
            // Group is a reserved SQL keyword, so the column name is quoted here and in every
            // other statement that uses it.
            SQLiteCommand command = new SQLiteCommand("Insert into GPCContent(ID, Name, W, H, \"Group\", Duration, Image, Data) VALUES(@ID, @Name, @W, @H, @Group, @Duration, @Image, @Data)");
            command.Parameters.Add(new SQLiteParameter("@ID"));
            command.Parameters.Add(new SQLiteParameter("@Name"));
            command.Parameters.Add(new SQLiteParameter("@W"));
            command.Parameters.Add(new SQLiteParameter("@H"));
            command.Parameters.Add(new SQLiteParameter("@Group"));
            command.Parameters.Add(new SQLiteParameter("@Duration"));
            command.Parameters.Add(new SQLiteParameter("@Image"));
            command.Parameters.Add(new SQLiteParameter("@Data"));
            return command;
        }

        //创建Update命令
        private SQLiteCommand CreateEditCommand()
        {
            // ID is both set and matched, and both uses get the same @ID value, so a row can never
            // change its key through this command.
            SQLiteCommand command = new SQLiteCommand("UPDATE GPCContent SET ID = @ID, Name = @Name, W = @W, H = @H, \"Group\" = @Group, Duration = @Duration, Image = @Image, Data = @Data WHERE ID = @ID");
            command.Parameters.Add(new SQLiteParameter("@ID"));
            command.Parameters.Add(new SQLiteParameter("@Name"));
            command.Parameters.Add(new SQLiteParameter("@W"));
            command.Parameters.Add(new SQLiteParameter("@H"));
            command.Parameters.Add(new SQLiteParameter("@Group"));
            command.Parameters.Add(new SQLiteParameter("@Duration"));
            command.Parameters.Add(new SQLiteParameter("@Image"));
            command.Parameters.Add(new SQLiteParameter("@Data"));
            return command;
        }

        //获取数据库中GPC列表
        public List<GPCContent> getAllGPCContents()
        {
            GPCDBMgrSQLite dbmSQLTemplate = new GPCDBMgrSQLite(GPCSettings.GPCPath + "GPCTempletes.db3");
            DataTable sqltable;
            sqltable = GPCDBMgrSQLite.GetDataTable("Select * from GPCContent");

            // An empty table gives a new empty list, never null.
            if (sqltable.Rows.Count > 0)
            {
                List<GPCContent> array = new List<GPCContent>();
                for (int i = 0; i < sqltable.Rows.Count; i++)
                {
                    // If a row throws while it is being converted, for example because of a NULL
                    // blob or a non-numeric field, that row is left out and the loop goes on to
                    // the next one.
                    try
                    {
                        GPCContent content = new GPCContent();
                        content.ID = Convert.ToInt32(sqltable.Rows[i]["ID"]);
                        content.Name = sqltable.Rows[i]["Name"].ToString();
                        Size size = new Size();
                        size.Width = Convert.ToInt32(sqltable.Rows[i]["W"]);
                        size.Height = Convert.ToInt32(sqltable.Rows[i]["H"]);
                        content.DisplaySize = size;
                        content.Group = sqltable.Rows[i]["Group"].ToString();
                        content.Duration = Convert.ToInt32(sqltable.Rows[i]["Duration"]);
                        using (MemoryStream stream1 = new MemoryStream((byte[])(sqltable.Rows[i]["Image"])))
                        using (Bitmap decoded = new Bitmap(stream1))
                        {
                            // GDI+ needs the source stream kept open for as long as a
                            // stream-backed Bitmap is alive, so a copy is made and the decoded
                            // bitmap and its stream can both be disposed.
                            content.Image = new Bitmap(decoded);
                        }
                        using (MemoryStream stream1 = new MemoryStream((byte[])(sqltable.Rows[i]["Data"])))
                        {
                            // ToArray returns a new copy of the blob bytes, so the GPCContent does
                            // not share the array held in the DataTable.
                            content.setData(stream1.ToArray());
                        }
                        array.Add(content);
                    }
                    catch (Exception) { }
                }
                return array;
            }
            else
            {
                return new List<GPCContent>();
            }
        }

        //根据GPC在数据库在的位置获取GPC
        public GPCContent getGPCContentAt(int index)
        {
            GPCDBMgrSQLite dbmSQLTemplate = new GPCDBMgrSQLite(GPCSettings.GPCPath + "GPCTempletes.db3");
            // The lookup uses SQLite's rowid, not the ID column. ID is declared as "int", not
            // "INTEGER", so it is not an alias for rowid, and the two values can differ once rows
            // have been deleted. No match gives null.
            DataTable sqltable = GPCDBMgrSQLite.GetDataTable("Select * from GPCContent Where rowid =\"" + index + "\"");

            if (sqltable.Rows.Count > 0)
            {
                GPCContent content = new GPCContent();
                content.ID = Convert.ToInt32(sqltable.Rows[0]["ID"]);
                content.Name = sqltable.Rows[0]["Name"].ToString();
                Size size = new Size();
                size.Width = Convert.ToInt32(sqltable.Rows[0]["W"]);
                size.Height = Convert.ToInt32(sqltable.Rows[0]["H"]);
                content.DisplaySize = size;
                content.Group = sqltable.Rows[0]["Group"].ToString();
                content.Duration = Convert.ToInt32(sqltable.Rows[0]["Duration"]);
                using (MemoryStream stream2 = new MemoryStream((byte[])(sqltable.Rows[0]["Image"])))
                using (Bitmap decoded = new Bitmap(stream2))
                {
                    content.Image = new Bitmap(decoded);
                }
                using (MemoryStream stream1 = new MemoryStream((byte[])(sqltable.Rows[0]["Data"])))
                {
                    content.setData(stream1.ToArray());
                }
                return content;
            }
            else
            {
                return null;
            }
        }

        //根据GPC的ID获取GPC
        public GPCContent getGPCByID(int ID)
        {
            GPCDBMgrSQLite dbmSQLTemplate = new GPCDBMgrSQLite(GPCSettings.GPCPath + "GPCTempletes.db3");
            // Finds the row by its primary key, so at most one row can match. GenerateID calls
            // this to check whether an ID is free.
            DataTable sqltable = GPCDBMgrSQLite.GetDataTable("Select * from GPCContent Where ID =\"" + ID + "\"");

            if (sqltable.Rows.Count > 0)
            {
                GPCContent content = new GPCContent();
                content.ID = Convert.ToInt32(sqltable.Rows[0]["ID"]);
                content.Name = sqltable.Rows[0]["Name"].ToString();
                Size size = new Size();
                size.Width = Convert.ToInt32(sqltable.Rows[0]["W"]);
                size.Height = Convert.ToInt32(sqltable.Rows[0]["H"]);
                content.DisplaySize = size;
                content.Group = sqltable.Rows[0]["Group"].ToString();
                content.Duration = Convert.ToInt32(sqltable.Rows[0]["Duration"]);
                using (MemoryStream stream2 = new MemoryStream((byte[])(sqltable.Rows[0]["Image"])))
                using (Bitmap decoded = new Bitmap(stream2))
                {
                    content.Image = new Bitmap(decoded);
                }
                using (MemoryStream stream1 = new MemoryStream((byte[])(sqltable.Rows[0]["Data"])))
                {
                    content.setData(stream1.ToArray());
                }
                return content;
            }
            else
            {
                return null;
            }
        }

        //根据GPC在数据库在的位置删除GPC
        public int deleteGPCContentAt(int index)
        {
            GPCDBMgrSQLite dbmSQLTemplate = new GPCDBMgrSQLite(GPCSettings.GPCPath + "GPCTempletes.db3");
            // Deletes by rowid, the same key that getGPCContentAt uses, and returns the result of
            // ExecuteNonQuery.
            return GPCDBMgrSQLite.ExecuteNonQuery("Delete from GPCContent Where rowid =\"" + index + "\"");
        }

        //根据ID删除GPC
        public int deleteGPCContentByID(int ID)
        {
            GPCDBMgrSQLite dbmSQLTemplate = new GPCDBMgrSQLite(GPCSettings.GPCPath + "GPCTempletes.db3");
            return GPCDBMgrSQLite.ExecuteNonQuery("Delete from GPCContent Where ID =\"" + ID + "\"");
        }

        //获取数据库中GPC的数量
        public int getRowCount()
        {
            try
            {
                GPCDBMgrSQLite dbmSQLTemplate = new GPCDBMgrSQLite(GPCSettings.GPCPath + "GPCTempletes.db3");
                // The scalar is converted to a string and then parsed as a base-10 integer.
                return Convert.ToInt32(GPCDBMgrSQLite.ExecuteScalar("SELECT COUNT(*) FROM GPCContent").ToString(), 10);
            }
            catch
            {
                // Any failure returns -1. GenerateID then starts its search at 0.
                return -1;
            }
        }

        //创建存储GPC的表
        public bool createScheTableIfNotExist()
        {
            GPCDBMgrSQLite dbmSQLTemplate = new GPCDBMgrSQLite(GPCSettings.GPCPath + "GPCTempletes.db3");
            // A null scalar means sqlite_master has no row for a table named GPCContent.
            if (GPCDBMgrSQLite.ExecuteScalar("SELECT name FROM sqlite_master WHERE type='table' AND name='GPCContent'") == null)
            {
                // ID is the primary key, so an insert with an ID that is already used fails. That
                // is why AddGPC takes its IDs from GenerateID.
                GPCDBMgrSQLite.ExecuteNonQuery("Create Table GPCContent(ID int NOT NULL, Name text, W int, H int, \"Group\" text, Duration int, Image blob, Data blob, PRIMARY KEY (ID))");
            }
            // Returns true whether or not the table had to be created.
            return true;
        }

        //编辑GPC信息
        public bool EditGPC(GPCContent GPC)
        {
            // IDs of 0 or less are refused without touching the database, so an unsaved GPC cannot
            // be edited.
            if (GPC.ID > 0)
            {
                GPCDBMgrSQLite dbmSQLTemplate = new GPCDBMgrSQLite(GPCSettings.GPCPath + "GPCTempletes.db3");

                m_GPCEditCMD.Parameters["@ID"].Value = GPC.ID;
                m_GPCEditCMD.Parameters["@Name"].Value = GPC.Name;
                m_GPCEditCMD.Parameters["@W"].Value = GPC.DisplaySize.Width;
                m_GPCEditCMD.Parameters["@H"].Value = GPC.DisplaySize.Height;
                m_GPCEditCMD.Parameters["@Group"].Value = GPC.Group;
                m_GPCEditCMD.Parameters["@Duration"].Value = GPC.Duration;
                using (MemoryStream stream = new MemoryStream())
                {
                    // The image is always stored as PNG, whatever format it had before. The read
                    // methods decode it through the Bitmap constructor.
                    GPC.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    m_GPCEditCMD.Parameters["@Image"].Value = stream.ToArray();
                }
                m_GPCEditCMD.Parameters["@Data"].Value = GPC.getData();

                int sqlReturn = GPCDBMgrSQLite.ExecuteNonQuery(m_GPCEditCMD);

                // Any result other than -1 counts as success.
                if (sqlReturn != -1)
                    return true;
                else
                    return false;
            }          
            return false;
        }

        //生成ID
        public int GenerateID()
        {
            // Probes upward from the row count plus one until an ID is free. For example, stored
            // IDs 1, 2 and 4 give a count of 3, so the search starts at 4, finds that taken, and
            // returns 5.
            int ID = getRowCount() + 1;
            // Each probe runs a full SELECT through getGPCByID, so the loop runs once for each
            // taken ID above count + 1.
            while(getGPCByID(ID) != null)
            {
                ID++;
            }
            return ID;
        }

        //增加GPC信息
        public bool AddGPC(GPCContent GPC)
        {
            GPCDBMgrSQLite dbmSQLTemplate = new GPCDBMgrSQLite(GPCSettings.GPCPath + "GPCTempletes.db3");

            // Any ID the caller had set is replaced, and the caller's GPCContent object keeps the
            // new ID after the call.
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

            // Returns true for any result other than -1, the same rule that EditGPC uses.
            int sqlReturn = GPCDBMgrSQLite.ExecuteNonQuery(m_GPCAddCMD);

            if (sqlReturn != -1)
                return true;
            else
                return false;
        }
    }
}
