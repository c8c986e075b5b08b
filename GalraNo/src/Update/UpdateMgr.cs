/*
 * Keeps one flag, isUpdate, and stores it as the isUpdate attribute of an Updater root element in
 * the file named by GalraNoSettings.UpdaterXML. WriteToXML replaces that file, and ReadFromXML
 * loads the flag back from it. A new object starts with the flag set to true, and that value stays
 * when no file exists.
 */
using System;
using System.Xml;
using GalraNo.EventLog;
using System.IO;

namespace GalraNo.Update
{
    class UpdateMgr
    {
        private bool isUpdateValue;

        public bool isUpdate
        {
            get { return isUpdateValue; }
            set { isUpdateValue = value; }
        }

        public UpdateMgr()
        {
            isUpdate = true;
        }

        public bool WriteToXML()
        {
            try
            {
                if (File.Exists(GalraNoSettings.UpdaterXML))
                    File.Delete(GalraNoSettings.UpdaterXML);
                XmlDocument doc = new XmlDocument();
                XmlDeclaration xdecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                XmlElement root = doc.CreateElement("Updater");
                
                root.SetAttribute("isUpdate", isUpdate.ToString());
                doc.AppendChild(root);

                doc.Save(GalraNoSettings.UpdaterXML);
            }
            catch (Exception ex)
            {
                EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                return false;
            }

            return true;
        }
      
        /// <summary>
        /// Returns true without changing the flag when the file is absent. A root element without
        /// the isUpdate attribute raises an exception, which is logged and gives false.
        /// </summary>
        public bool ReadFromXML()
        {
            try
            {
                if (File.Exists(GalraNoSettings.UpdaterXML))
                {

                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(GalraNoSettings.UpdaterXML);
                    bool isUpdateValue = false;

                    // TryParse accepts True or False in any letter case; any other text sets the
                    // flag to false.
                    bool.TryParse(doc.DocumentElement.Attributes["isUpdate"].Value, out isUpdateValue);
                    isUpdate = isUpdateValue;
                }
            }
            catch (Exception ex)
            {
                EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                return false;
            }
            return true;
        }
    }
}
