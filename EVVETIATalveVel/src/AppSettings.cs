/*
 * Stores simple settings as XML and reads them back by element name, with a default for each. A
 * getter reloads the file and returns the stored text, or the default when the element is missing.
 * A setter reloads the file, adds or replaces that one element and saves the whole document.
 * Because of this, writes made in turn keep one another's values. The typed int properties convert
 * text with Convert.ToInt32, so hand-edited text that is not a whole number throws FormatException
 * on the next read.
 */
using System;
using System.IO;
using System.Xml;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// The screens' remembered choices, kept in GlobalValues.DataSettingsFile as one element per
    /// setting under a DataSettings root. Each read goes to the file, each write saves it.
    /// </summary>
    public static class AppSettings
    {
        public static int NumAuditEvents
        {
            get { return Convert.ToInt32(Read("NumAuditEvents", "100")); }
            set { Write("NumAuditEvents", value.ToString()); }
        }

        public static int AuditStartAt
        {
            get { return Convert.ToInt32(Read("AuditStartAt", "0")); }
            set { Write("AuditStartAt", value.ToString()); }
        }

        public static int AuditLockFamily
        {
            get { return Convert.ToInt32(Read("AuditLockFamily", "0")); }
            set { Write("AuditLockFamily", value.ToString()); }
        }

        public static string DataTransferPath
        {
            get { return Read("DataTransferPath", string.Empty); }
            set { Write("DataTransferPath", value); }
        }

        public static string strCOMPort
        {
            // Prefs.xml's IRModuleCOMPort950 names the port until one is stored here.
            get { return Read("strCOMPort", PrefsXML.IRModuleCOMPort950); }
            set { Write("strCOMPort", value); }
        }

        /// <summary>
        /// When the file is missing, the root exists only in memory and nothing is written. Reads
        /// then fall back to their defaults until the first Write creates the file.
        /// </summary>
        private static XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(GlobalValues.DataSettingsFile))
                doc.Load(GlobalValues.DataSettingsFile);
            else
                doc.AppendChild(doc.CreateElement("DataSettings"));
            return doc;
        }

        private static string Read(string name, string defaultValue)
        {
            // The element indexer returns the first child element with that exact, case-sensitive
            // name, or null. Null makes the getter return its default.
            XmlNode node = Load().DocumentElement[name];
            return node == null ? defaultValue : node.InnerText;
        }

        private static void Write(string name, string value)
        {
            XmlDocument doc = Load();
            // The element is appended only when it is missing, so a name never gets two elements.
            // Later writes overwrite the text in place.
            XmlNode node = doc.DocumentElement[name] ?? doc.DocumentElement.AppendChild(doc.CreateElement(name));
            node.InnerText = value;
            doc.Save(GlobalValues.DataSettingsFile);
        }
    }
}
