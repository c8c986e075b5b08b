using System;
using System.IO;
using System.Xml;

namespace GalraNo.VgaCommincation
{
    /// <summary>
    /// Communication settings kept in Settings\comm.xml. Only the TCP package size is stored; it
    /// is 32768 until a file says otherwise.
    /// </summary>
    public class CommunicationSettings
    {
        private int packageSize = 32768;

        /// <summary>
        /// Package size in bytes, 128 through 32768.
        /// </summary>
        public int PackageSize
        {
            get { return packageSize; }
            set { packageSize = value; }
        }

        /// <summary>
        /// Reads the settings from comm.xml. A missing file or an unreadable value keeps the
        /// default.
        /// </summary>
        public void ReadFromXML()
        {
            if (!File.Exists(GalraNoSettings.CommunicationSettingXML))
                return;

            XmlDocument doc = new XmlDocument();
            doc.Load(GalraNoSettings.CommunicationSettingXML);
            XmlNode node = doc.SelectSingleNode("/CommunicationSettings/PackageSize");
            int size;
            if (node != null && int.TryParse(node.InnerText, out size) && size >= 128 && size <= 32768)
                packageSize = size;
        }

        /// <summary>
        /// Writes the settings to comm.xml, replacing the file.
        /// </summary>
        public void WriteToXML()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("CommunicationSettings");
            XmlElement size = doc.CreateElement("PackageSize");
            size.InnerText = packageSize.ToString();
            root.AppendChild(size);
            doc.AppendChild(root);
            doc.Save(GalraNoSettings.CommunicationSettingXML);
        }
    }
}
