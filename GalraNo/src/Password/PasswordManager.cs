/*
 * Reads the start-up password settings from an XML file; with no file, a default instance asks for
 * no password and holds an empty one.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace GalraNo.Password
{
    /// <summary>
    /// The start-up password, kept in Settings\logincfg.xml. Without that file no password is asked.
    /// </summary>
    public class PasswordManager
    {
        /// <summary>
        /// These defaults stay for any element the XML leaves out, since XmlSerializer only sets
        /// what it finds.
        /// </summary>
        private bool usePassword = false;
        public bool UsePassword
        {
            get { return usePassword; }
            set { usePassword = value; }
        }

        private string password = "";
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// A malformed file makes Deserialize throw, and the exception reaches the caller.
        /// </summary>
        public static PasswordManager FromXML()
        {
            if (!File.Exists(GalraNoSettings.PasswordXML))
                return new PasswordManager();
            using (FileStream fs = File.OpenRead(GalraNoSettings.PasswordXML))
            {
                return (PasswordManager)new XmlSerializer(typeof(PasswordManager)).Deserialize(fs);
            }
        }
    }
}
