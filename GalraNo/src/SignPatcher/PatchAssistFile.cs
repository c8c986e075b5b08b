/*
 * Writes and reads a small XML record holding a file's name, patch version, backward-support
 * version, length and checksum, and checks a file on disk against such a record. SetFileInfoToFile
 * saves the record next to the file with a .ver extension. GetFileInfoFromAssistFile loads a .ver
 * file back into an MEProFileInfo. CheckFileAssistInfo recomputes a file's length and checksum and
 * compares them with that object. The writer and the checker turn the hash into a number the same
 * way, so their results can be compared.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using GalraNo.EventLog;
using GalraNo.Utilities;

namespace SignPatcher
{
    class PatchAssistFileMgr
    {
        public PatchAssistFileMgr()
        {
        }

        /// <summary>
        /// Returns true also when the file does not exist, in which case nothing is written; false
        /// means an exception occurred and was shown to the user.
        /// </summary>
        public static bool SetFileInfoToFile(string filePath,Version patchVersion,Version supportVersion)
        {
            
            try
            {
                MEProFileInfo fileInfo  = new MEProFileInfo();
                
                if (File.Exists(filePath))
                {
                    fileInfo.Name = Path.GetFileName(filePath);

                    FileInfo file = new FileInfo(filePath);
                    fileInfo.Length = (int)file.Length;


                    CRC32 crc32 = new CRC32();

                    byte[] ibuffer;
                    using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        ibuffer = crc32.ComputeHash(stream);
                    }

                    fileInfo.CRC32 = 0;
                    // Builds the checksum from the first four hash bytes, least significant first:
                    // bytes 01 02 03 04 give 1 + 2*256 + 3*65536 + 4*16777216 = 67305985. Four
                    // bytes reach at most 4294967295, so the sum fits in a uint.
                    for (int i = 0; i < ibuffer.Length; i++)
                    {
                        if (i < 4)
                            fileInfo.CRC32 += (uint)((double)ibuffer[i] * Math.Pow(256, i));
                        else
                            break;

                    }



                    fileInfo.FileVersion = patchVersion;
                    fileInfo.BackSupportVersion = supportVersion;

                    // For example app.dll gets app.ver in the same folder, and an older record
                    // there is deleted and replaced.
                    string assistFilePath = Path.ChangeExtension(filePath, ".ver");
                    if (File.Exists(assistFilePath))
                        File.Delete(assistFilePath);


                    // These element names are the ones GetFileInfoFromAssistFile looks for, so a
                    // name changed here must also be changed there.
                    XmlDocument doc = new XmlDocument();
                    XmlDeclaration xdecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                    XmlElement root = doc.CreateElement("FileInfo");
                    doc.InsertBefore(xdecl, doc.DocumentElement);
                    doc.AppendChild(root);

                    XmlElement node = doc.CreateElement("FileName");
                    node.InnerText = fileInfo.Name;
                    root.AppendChild(node);

                    node = doc.CreateElement("Version");
                    node.InnerText = fileInfo.FileVersion.ToString();
                    root.AppendChild(node);

                    node = doc.CreateElement("BackSupportVersion");
                    node.InnerText = fileInfo.BackSupportVersion.ToString();
                    root.AppendChild(node);

                    node = doc.CreateElement("CRC32");
                    node.InnerText = fileInfo.CRC32.ToString();
                    root.AppendChild(node);

                    node = doc.CreateElement("Length");
                    node.InnerText = fileInfo.Length.ToString();
                    root.AppendChild(node);

                    doc.Save(assistFilePath);
                }

                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Compares only length and checksum; the name and versions in meFileInfo are not checked.
        /// Any exception, such as for a missing file, is logged and gives false.
        /// </summary>
        public static bool CheckFileAssistInfo(string mePath,MEProFileInfo meFileInfo)
        {
            
            try
            {

                CRC32 crc32 = new CRC32();
                                
                byte[] ibuffer;
                using (FileStream stream = new FileStream(mePath, FileMode.Open, FileAccess.Read))
                {
                    ibuffer = crc32.ComputeHash(stream);
                }
                
                uint fileCRC32 = 0;
                // Same byte-to-number conversion as in SetFileInfoToFile; if the two differ, a
                // file never matches its record.
                for (int i = 0; i < ibuffer.Length; i++)
                {
                    if (i < 4)
                        fileCRC32 += (uint)((double)ibuffer[i] * Math.Pow(256, i));
                    else
                        break;
                    
                }

                FileInfo file = new FileInfo(mePath);

                if (file.Length == meFileInfo.Length && fileCRC32 == meFileInfo.CRC32)
                {
                   
                    return true;
                }

            }
            catch (Exception ex)
            {
                EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
            }

           
            return false;
        }
        /// <summary>
        /// Expects the path of the .ver file itself, not of the file it describes. A missing file
        /// yields an object with default values rather than null. Null is returned only after an
        /// exception has been shown to the user, for example a Version element whose text is not a
        /// valid version.
        /// </summary>
        public static MEProFileInfo GetFileInfoFromAssistFile(string filePath)
        {
            MEProFileInfo fileInfo = new MEProFileInfo();
           
            try
            {
                string assistFilePath = filePath;
                if (File.Exists(assistFilePath))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external resources named in the document are not fetched
                    // while it loads.
                    doc.XmlResolver = null;
                    doc.Load(assistFilePath);
                    string nodeValue = "";
                    int nodeIntValue = 0;
                    XmlNodeList list = doc.DocumentElement.ChildNodes;

                    // Elements are matched by name in any order; unknown ones are skipped, and a
                    // repeated element overwrites the earlier value.
                    foreach (XmlNode n in list)
                    {
                        if (n.Name == "FileName" && n.NodeType == XmlNodeType.Element)
                        {
                            fileInfo.Name = n.InnerText;
                        }

                        if (n.Name == "Version" && n.NodeType == XmlNodeType.Element)
                        {
                            nodeValue = n.InnerText;
                            fileInfo.FileVersion = new Version(nodeValue);
                        }
                        if (n.Name == "BackSupportVersion" && n.NodeType == XmlNodeType.Element)
                        {
                            nodeValue = n.InnerText;
                            fileInfo.BackSupportVersion = new Version(nodeValue);
                        }
                        if (n.Name == "CRC32" && n.NodeType == XmlNodeType.Element)
                        {
                            nodeValue = n.InnerText;
                            uint iVal = 0;
                            // Text that does not parse leaves 0, so a damaged CRC32 or Length
                            // value reads as zero instead of failing.
                            uint.TryParse(nodeValue, out iVal);
                            fileInfo.CRC32 = iVal;
                        }
                        if (n.Name == "Length" && n.NodeType == XmlNodeType.Element)
                        {
                            nodeValue = n.InnerText;
                            int iVal = 0;
                            Int32.TryParse(nodeValue, out iVal);
                            fileInfo.Length = iVal;
                        }
                    }
                }

                return fileInfo;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }

        }


    }
    class MEProFileInfo
    {
        public string Name;
        public Version FileVersion;
        public Version BackSupportVersion;
        public int Length;
        public uint CRC32;

        public MEProFileInfo()
        {
            Name = "";
            FileVersion = new Version(0, 0, 0, 0);
            BackSupportVersion = new Version(0, 0, 0, 0);
            Length = 0;
            CRC32 = 0;

        }



    }
}
