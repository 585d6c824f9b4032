/*
 * Keeps user preferences as static fields backed by Prefs.xml in the data folder. Every property
 * getter first calls ReadPrefs, which rereads the whole file into the fields. Every setter changes
 * one field and then calls WritePrefs, which rewrites the whole file from all the fields. So each
 * property access is a disk operation, and a setter also saves whatever the other fields last
 * held. The field initializers are the values used when the file or a tag is missing. The fields
 * are shared and unsynchronized.
 */
using System;
using System.Collections.Generic;
using EVVETIA.GEN.Tools;
using System.Xml;
using System.IO;

namespace EVVETIA.TalveVel.BLayer
{
    static class PrefsXML
    {
        /// <summary>
        /// Used when the ServerQueryTimeout text is not a number.
        /// </summary>
        private const int ServerQueryTimeoutDefault = 10;
        /// <summary>
        /// Assigned only in the catch in ReadPrefs; m_IRModuleCOMPort950 itself starts empty.
        /// </summary>
        private const string IRModuleCOMPort950Default = "COM1";

        private static string m_LoginName = string.Empty;
        private static int m_ConnectionIndex = 0;
        private static string m_LoginPW = string.Empty;
        private static int m_MainFormHeight = 650;
        private static int m_MainFormWidth = 700;
        private static int m_FWFilesIndex = 0;
        private static int m_ServerQueryTimeout = ServerQueryTimeoutDefault;
        private static string m_ImportFromPath = string.Empty;
        private static string m_IRModuleCOMPort950 = string.Empty;

        /// <summary>
        /// Built with a backslash separator onto GlobalValues.DataPath.
        /// </summary>
        private static readonly string PrefsPath = GlobalValues.DataPath + @"\" + @"Prefs.xml";

        /// <summary>
        /// ReadPrefs and WritePrefs must use the same element names, so renaming one changes the
        /// file format both ways.
        /// </summary>
        private const string tagLoginName = @"LoginName";
        private const string tagConnectionIndex = @"ConnectionIndex";
        private const string tagLoginPW = @"LoginPW";
        private const string tagNumberOfAuditEvents = @"NumberOfAuditEvents";
        private const string tagAuditEventsOffset = @"AuditEventsOffset";
        private const string tagCOMPort = @"COMPort";
        private const string tagIPList = @"IPList";
        private const string tagIPVal = @"IPVal";
        private const string tagIPName = @"IPName";
        private const string tag950IRModuleCOMPort = @"IRModuleCOMPort950";
        private const string tagMainFormWidth = @"MainFormWidth";
        private const string tagMainFormHeight = @"MainFormHeight";
        private const string tagFWFilesIndex = @"FWFilesIndex";
        private const string tagServerQueryTimeout = @"ServerQueryTimeout";
        private const string tagImportFromPath = @"ImportFromPath";

        /// <summary>
        /// Pairs of [address, name]. Entry 0 is always the built-in "Local" pair that ReadPrefs
        /// adds, and WritePrefs never writes it.
        /// </summary>
        private static List<string[]> m_IPList;
        private static XmlTextReader m_xtr;
        /// <summary>
        /// Carries one pair from its IPVal text to the following IPName text across loop
        /// iterations.
        /// </summary>
        private static string[] strVals;

        /// <summary>
        /// Streams through the file, remembering the most recent element name and giving the next
        /// text node to the matching field. An element with empty content yields no Text node, so
        /// its field keeps its current value. Whitespace nodes are not Text nodes, so they are
        /// ignored.
        /// </summary>
        private static void ReadPrefs()
        {
            string currentName = string.Empty;

            // Only LoginName and the IP list are reset; the other fields keep their earlier values
            // when their tag is absent.
            m_LoginName = string.Empty;
            m_IPList = new List<string[]>();
            strVals = new string[2];
            strVals[0] = "Local";
            strVals[1] = "Log in without connecting to Host PC";
            m_IPList.Add(strVals);
            try
            {
                m_xtr = new XmlTextReader(PrefsPath);
                // With no resolver, external DTD or entity references in the file are not fetched.
                m_xtr.XmlResolver = null;
                while (m_xtr.Read())
                {
                    switch (m_xtr.NodeType)
                    {
                        case XmlNodeType.Element:
                            currentName = m_xtr.Name;
                            break;
                        case XmlNodeType.Text:
                            switch (currentName)
                            {
                                case tagImportFromPath:
                                    m_ImportFromPath = Convert.ToString(m_xtr.Value);
                                    break;
                                case tagFWFilesIndex:
                                    m_FWFilesIndex = Convert.ToInt32(m_xtr.Value);
                                    break;
                                case tagMainFormWidth:
                                    m_MainFormWidth = Convert.ToInt32(m_xtr.Value);
                                    break;
                                case tagMainFormHeight:
                                    m_MainFormHeight = Convert.ToInt32(m_xtr.Value);
                                    break;
                                case tagLoginName:
                                    m_LoginName = m_xtr.Value;
                                    break;
                                case tagConnectionIndex:
                                    m_ConnectionIndex = Convert.ToInt32(m_xtr.Value);
                                    break;
                                case tagLoginPW:
                                    m_LoginPW = m_xtr.Value;
                                    break;
                                case tagIPVal:
                                    strVals = new string[2];
                                    // "Local" in any case becomes an empty address, so the IPName
                                    // step below skips the pair and the built-in Local entry is
                                    // not duplicated.
                                    if ( m_xtr.Value.ToUpper() == "LOCAL")
                                    {
                                        strVals[0] = string.Empty;
                                    }
                                    else
                                    {
                                        strVals[0] = m_xtr.Value;
                                    }
                                    break;
                                case tagIPName:
                                    // Needs IPVal to come before IPName, which is the order
                                    // WritePrefs writes them in. A fresh array is created at each
                                    // IPVal, so list entries never share an array.
                                    if (strVals[0].Length > 0)
                                    {
                                        strVals[1] = m_xtr.Value;
                                        m_IPList.Add(strVals);
                                    }
                                    else
                                    {
                                        strVals[1] = string.Empty;
                                    }
                                    break;
                                case tagServerQueryTimeout:
                                    try
                                    {
                                        // Non-numeric text falls back to the default. A number too
                                        // large for int is caught by the outer OverflowException
                                        // handler, which stops the whole read.
                                        m_ServerQueryTimeout = Convert.ToInt32(m_xtr.Value);
                                    }catch(FormatException)
                                    {
                                        m_ServerQueryTimeout = ServerQueryTimeoutDefault;
                                    }
                                    break;
                                case tag950IRModuleCOMPort:
                                    try
                                    {
                                        m_IRModuleCOMPort950 = m_xtr.Value;
                                    }
                                    catch(FormatException)
                                    {
                                        m_IRModuleCOMPort950 = IRModuleCOMPort950Default;
                                    }
                                    break;
                            }
                           
                            break;
                    }
                }
            }
            catch (FileNotFoundException) { }
            catch (IOException) { }
            catch (OverflowException) { }
            catch (System.Xml.XmlException xmle)
            {
                // A missing file, I/O error or overflowing number ends reading quietly with the
                // values read so far; malformed XML is logged. A non-numeric FWFilesIndex,
                // MainFormWidth, MainFormHeight or ConnectionIndex raises FormatException, which
                // is not caught here and leaves through the property getter.
                LogMessages xmllmsg = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                xmllmsg.LogError("XMLException in ReadPrefs", xmle);
            }
            finally
            {
                // Runs on every path, so the file is not left open after a failed read.
                if (m_xtr != null)
                    m_xtr.Close();
            }
        }

        /// <summary>
        ///  Write Prefs.xml file
        /// </summary>
        private static void WritePrefs()
        {
            // Always rewrites the complete file from the current fields. Any exception is logged
            // and swallowed, so a setter returns normally even when nothing was saved.
            XmlTextWriter PrefsXMLTW = null;

            try
            {
                // Creates or overwrites the file; a null encoding makes the writer use UTF-8.
                PrefsXMLTW = new XmlTextWriter(PrefsPath, null);
                PrefsXMLTW.Formatting = System.Xml.Formatting.Indented;
                //startdoc writes xml declaration with encoding to stream
                PrefsXMLTW.WriteStartDocument();

                // The root element name matches no case in ReadPrefs, so reading ignores it.
                PrefsXMLTW.WriteStartElement(@"SystemSetupValues");

                PrefsXMLTW.WriteStartElement(tagLoginName);
                PrefsXMLTW.WriteString(m_LoginName);
                PrefsXMLTW.WriteEndElement();

                PrefsXMLTW.WriteStartElement(tagConnectionIndex);
                PrefsXMLTW.WriteString(m_ConnectionIndex.ToString());
                PrefsXMLTW.WriteEndElement();

                PrefsXMLTW.WriteStartElement(tagLoginPW);
                PrefsXMLTW.WriteString(m_LoginPW);
                PrefsXMLTW.WriteEndElement();

                // write COMPort to xml
                PrefsXMLTW.WriteStartElement(tagCOMPort);
                // Always written empty; ReadPrefs has no case for COMPort.
                PrefsXMLTW.WriteEndElement();

                // write iplist to xml
                if (m_IPList != null)
                {
                    // Starts at 1 to skip the built-in Local entry. If a list given to the IPList
                    // setter has a real server at index 0, that server is not saved.
                    for (int i = 1; i < m_IPList.Count; i++)
                    {
                        // Each pair becomes an IPList element holding IPVal then IPName, the order
                        // ReadPrefs depends on.
                        PrefsXMLTW.WriteStartElement(tagIPList);
                        PrefsXMLTW.WriteStartElement(tagIPVal);
                        PrefsXMLTW.WriteString(((string[])m_IPList[i])[0]);
                        PrefsXMLTW.WriteEndElement();

                        PrefsXMLTW.WriteStartElement(tagIPName);
                        PrefsXMLTW.WriteString(((string[])m_IPList[i])[1]);
                        PrefsXMLTW.WriteEndElement();

                        PrefsXMLTW.WriteEndElement();
                    }
                }


                PrefsXMLTW.WriteStartElement(tagMainFormWidth);
                PrefsXMLTW.WriteString(m_MainFormWidth.ToString());
                PrefsXMLTW.WriteEndElement();


                PrefsXMLTW.WriteStartElement(tagMainFormHeight);
                PrefsXMLTW.WriteString(m_MainFormHeight.ToString());
                PrefsXMLTW.WriteEndElement();

                PrefsXMLTW.WriteStartElement(tagFWFilesIndex);
                PrefsXMLTW.WriteString(m_FWFilesIndex.ToString());
                PrefsXMLTW.WriteEndElement();

                PrefsXMLTW.WriteStartElement(tagServerQueryTimeout);
                PrefsXMLTW.WriteString(m_ServerQueryTimeout.ToString());
                PrefsXMLTW.WriteEndElement();

                PrefsXMLTW.WriteStartElement(tagImportFromPath);
                // If a setter stored null, ToString throws here. The catch logs it, and the
                // elements after this point are not written.
                PrefsXMLTW.WriteString(m_ImportFromPath.ToString());
                PrefsXMLTW.WriteEndElement();

                PrefsXMLTW.WriteStartElement(tag950IRModuleCOMPort);
                PrefsXMLTW.WriteString(m_IRModuleCOMPort950.ToString());
                PrefsXMLTW.WriteEndElement();
                
                PrefsXMLTW.WriteEndElement();
                PrefsXMLTW.WriteEndDocument();
                PrefsXMLTW.Flush();

            }
            catch (NullReferenceException nre)
            {
                LogMessages LM = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LM.LogError("WritePrefs NullReferenceException: " + nre.Message);
            }
            catch (Exception ex)
            {
                LogMessages LM = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LM.LogError("WritePrefs Exception: " + ex.Message);
            }
            finally
            {
                if (PrefsXMLTW != null)
                    PrefsXMLTW.Close();
            }
        }

        /// <summary>
        /// Like every property below, get rereads the file before returning and set saves
        /// immediately.
        /// </summary>
        public static int FWFilesIndex
        {
            get
            {
                ReadPrefs();
                return m_FWFilesIndex;
            }
            set
            {
                m_FWFilesIndex = value;
                WritePrefs();
            }
        }

        /// <summary>
        /// Gets and sets LoginName
        /// </summary>
        public static string LoginName
        {
            get
            {
                // Rereading also resets the IP list, so the value returned reflects the file, not
                // an unsaved field.
                ReadPrefs();
                return m_LoginName;
            }
            set
            {
                m_LoginName = value;
                WritePrefs();
            }
        }

        /// <summary>
        /// Gets and sets ConnectionIndex
        /// </summary>
        public static int ConnectionIndex
        {
            get
            {
                ReadPrefs();
                return m_ConnectionIndex;
            }
            set
            {
                m_ConnectionIndex = value;
                WritePrefs();
            }
        }

        /// <summary>
        /// Gets and sets LoginPW
        /// </summary>
        public static string LoginPW
        {
            get
            {
                ReadPrefs();
                return m_LoginPW;
            }
            set
            {
                m_LoginPW = value;
                WritePrefs();
            }
        }
        /// <summary>
        /// Gets and sets IPList.
        /// </summary>
        public static List<string[]> IPList
        {
            get
            {
                ReadPrefs();
                // Returns the list just rebuilt from the file. Changes a caller makes to it are
                // saved only when the list is assigned back through the setter.
                return m_IPList;
            }
            set
            {
                m_IPList = value;
                WritePrefs();
            }
        }

        /// <summary>
        /// Gets and sets MainFormWidth
        /// </summary>
        public static int MainFormWidth
        {
            get
            {
                ReadPrefs();
                return m_MainFormWidth;
            }
            set
            {
                // Zero or negative widths are ignored without saving.
                if (value > 0)
                {
                    m_MainFormWidth = value;
                    WritePrefs();
                }
            }
        }

        /// <summary>
        /// Gets and sets MainFormHeight
        /// </summary>
        public static int MainFormHeight
        {
            get
            {
                ReadPrefs();
                return m_MainFormHeight;
            }
            set
            {
                // Same rule as the width: values below 1 are dropped and nothing is written.
                if (value > 0)
                {
                    m_MainFormHeight = value;
                    WritePrefs();
                }
            }
        }

        /// <summary>
        /// Gets and sets ServerQueryTimeout
        /// </summary>
        public static int ServerQueryTimeout
        {
            get
            {
                ReadPrefs();
                return m_ServerQueryTimeout;
            }
            set
            {
                m_ServerQueryTimeout = value;
                WritePrefs();
            }
        }

        /// <summary>
        /// Gets and sets ImportFromPath
        /// </summary>
        public static string ImportFromPath
        {
            get
            {
                ReadPrefs();
                return m_ImportFromPath;
            }
            set
            {
                m_ImportFromPath = value;
                WritePrefs();
            }
        }

        /// <summary>
        /// Gets and sets IRModuleCOMPort
        /// </summary>
        public static string IRModuleCOMPort950
        {
            get
            {
                ReadPrefs();
                return m_IRModuleCOMPort950;
            }
            set
            {
                m_IRModuleCOMPort950 = value;
                WritePrefs();
            }
        }
    }
}
