using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// This class manages a collection of lock firmware versions keyed by DoorID.
    /// It saves the collection to an XML file or reads it from an XML file.
    /// <para></para><para></para>
    /// The XML file is located in the valdavia Data Folder.  The path to the file is 
    /// stored in the ht_Path string.
    /// </summary>
    internal class AuditHeaderCollection5800
    {
        //Used as the key of the Headers table
        struct AuditHeaderKey
        {
            /// <summary>
            /// A struct key compares by field value, so a new key with the same DoorID finds the
            /// stored entry in the Hashtable.
            /// </summary>
            public UInt32 DoorID;
        }

        //Used as the value of the Headers table
        struct AuditHeaderData
        {
            public UInt32 DoorID;
            public string FWVersion;

        }
        /// <summary>
        /// The file path is fixed once, when the class is first used, from GlobalValues.DataPath.
        /// </summary>
        static readonly string ht_Path = GlobalValues.DataPath + "\\AuditHeaders5800.xml";
        Hashtable HeadersTable;

        private const string tagDoorID = "DoorID";
        private const string tagFWVer = "FWVer";
        private const string tagAuditedLocks = "Audit Headers";

        //Class members used when loading a file
        XmlTextReader m_xtr = null;
        UInt32 m_DoorID = 0;
        string m_FWVer = string.Empty;


        /// <summary>
        /// Creates a new instance of the AuditHeaderCollection5800 class.
        /// </summary>
        public AuditHeaderCollection5800()
        {
            HeadersTable = new Hashtable();
            // The table must exist before Read, because Read adds the entries it loads into it.
            Read();

        }

        /// <summary>
        /// If the firmware version for a Door has already been cached, it removes it, then Adds the new one.
        /// </summary>
        /// <param name="pDoorID">The DoorID of the Door.</param>
        /// <param name="pFWVer">The firmware version for the specified Door.</param>
        public void Add_(UInt32 pDoorID, string pFWVer)
        {
            AuditHeaderKey key;
            key.DoorID = (UInt32)pDoorID;
            // The Hashtable indexer gives null for a missing key. An existing entry is removed
            // first because Hashtable.Add throws on a duplicate key.
            if (this.HeadersTable[key] != null)
            {
                this.HeadersTable.Remove(key);
            }

            AuditHeaderData data;
            data.DoorID = (UInt32)pDoorID;
            data.FWVersion = pFWVer;
            this.HeadersTable.Add(key, data);
            // Every Add_ rewrites the whole file.
            Save();

        }


        /// <summary>
        /// Gets the firmware version for a specified DoorID.
        /// </summary>
        /// <param name="pDoorID">The DoorID to retrieve the firmware version for.</param>
        /// <returns>The firmware version for the specified Door</returns>
        public string GetFWVer(UInt32 pDoorID)
        {
            // An unknown DoorID returns an empty string, never null.
            string retVal = string.Empty;
            try
            {
                AuditHeaderData data;
                AuditHeaderKey key;
                key.DoorID = pDoorID;
                if (this.HeadersTable[key] != null)
                {
                    data = (AuditHeaderData)this.HeadersTable[key];
                    retVal = data.FWVersion;
                }
            }
            catch (NullReferenceException)
            {
            }
            return retVal;
        }

        /// <summary>
        /// This function saves the collection to an XML file.
        /// </summary>
        private void Save()
        {

            XmlTextWriter xTextWriter = null;
            try
            {
                // A null encoding writes UTF-8. Any existing file is overwritten.
                xTextWriter = new XmlTextWriter(ht_Path, null);
                xTextWriter.Formatting = Formatting.Indented;
                xTextWriter.WriteStartDocument();
                xTextWriter.WriteStartElement("AuditHeaders");

                //DataStructs that are written to the file 
                AuditHeaderData data;

                //Iterate through all the elements in the internal hashtable
                foreach (DictionaryEntry i in this.HeadersTable)
                {
                    //Extract the data (struct) from the value of the hashtable.
                    data = (AuditHeaderData)i.Value;

                    //Write out the tag holding the DoorID
                    xTextWriter.WriteStartElement(tagDoorID);
                    // Each entry is written as a DoorID element followed by its FWVer element,
                    // both as siblings. Read depends on this order to pair a version with the
                    // DoorID just before it.
                    xTextWriter.WriteString(Convert.ToString(data.DoorID));
                    xTextWriter.WriteEndElement();

                    //Write out the tag holding the FWVersion
                    xTextWriter.WriteStartElement(tagFWVer);
                    xTextWriter.WriteString(data.FWVersion);
                    xTextWriter.WriteEndElement();
                }
                xTextWriter.WriteEndElement();
                xTextWriter.WriteEndDocument();
                xTextWriter.Flush();

            }
            catch (NullReferenceException)
            {
            }
            finally
            {
                if (xTextWriter != null)
                {
                    // Only NullReferenceException is caught, so I/O errors reach the caller of
                    // Add_. Close runs either way and releases the file.
                    xTextWriter.Close();

                }
            }
        }

        private void Read()
        {
            string strCurrNode = string.Empty;
            // A missing file or malformed XML ends the load quietly. The table keeps whatever
            // entries were read before the error.
            try
            {

                m_xtr = new XmlTextReader(ht_Path);
                // External references in the file are not resolved.
                m_xtr.XmlResolver = null;

                while (m_xtr.Read())
                {
                    //DataStructs that are read from the file into the Headers table
                    AuditHeaderData data;
                    AuditHeaderKey key;

                    switch (m_xtr.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Text nodes are assigned to the last element name seen, which is how
                            // a value is matched to its tag.
                            strCurrNode = m_xtr.Name;
                            break;
                        case XmlNodeType.Text:
                            switch (strCurrNode)
                            {
                                case tagDoorID:
                                    this.m_DoorID = Convert.ToUInt32(m_xtr.Value);
                                    // Clearing the version here stops a version from the previous
                                    // door being carried over to this one.
                                    this.m_FWVer = string.Empty;
                                    break;
                                case tagFWVer:
                                    // Entries with DoorID 0 or an empty version are skipped.
                                    if (this.m_DoorID > 0)
                                    {
                                        this.m_FWVer = m_xtr.Value;
                                        if (this.m_FWVer.Length > 0)
                                        {
                                            key.DoorID = this.m_DoorID;
                                            data.DoorID = this.m_DoorID;
                                            data.FWVersion = this.m_FWVer;
                                            // Save writes each DoorID once, so this Add only sees
                                            // a duplicate if the file holds the same DoorID twice.
                                            this.HeadersTable.Add(key, data);
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (XmlException)
            {
            }
            catch (FileNotFoundException)
            {
            }
            finally
            {
                m_xtr.Close();
            }
        }
    }

}
