/*
 * Fills the doors tree only with doors that have a saved audit file and appear in the current door
 * list, grouped under site nodes by door group name. PopulateWithAudits reads the door list, turns
 * each audit file name into a door ID and passes each match to AddDoorIfNotThere. That method
 * reads the door's audit to pick its icon and inserts the node in case-insensitive name order.
 * DoorConfigExists checks for a door's config file, and SelectedDoorID reports the selected door
 * node's ID, or -1.
 */
using System;
using System.Data;
using System.Windows.Forms;

using EVVETIA.GEN;
using EVVETIA.GEN.Tools;

using EVVETIA.EPLEX.BLayer;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{    
    internal class UCDoorsTree_FIPS : UCDoorsTree
    {
        #region Public Methods
        public override void PopulateWithAudits()
        {
            PopulateWithAudits(false);
        }

        public override void PopulateWithAudits(bool includeSentAudits)
        {
            DBStore_FIPS DS;
            string DataPath;
            string[] AuditFiles;
            uint DoorId;

            // log for malformed data
            LogMessages LG;
            string StrLine;

            try
            {
                // Clears the tree first, so each call rebuilds it from the files rather than
                // adding to earlier nodes.
                DoorsTree.Nodes.Clear();
                DS = new DBStore_FIPS(ConduitRemoting.MUGetDoorListResponse);
                DS.DBTable = GlobalValues.CurrentDoorListSet.Tables[0];
                // The door list is read into the shared GlobalValues.CurrentDoorListSet table,
                // which the Select below queries for each audit file.
                DS.Read();

                DataPath = GlobalValues.DataPath;
                AuditFiles = System.IO.Directory.GetFiles(DataPath, "MUSaveDoorsAuditsResponse*.Enc");
                foreach (string S in AuditFiles)
                {
                    string tmp;
                    // Strips the directory, then 26 characters for the separator plus the
                    // 25-character prefix, then the four-character extension. With DataPath
                    // C:\Data, the file C:\Data\MUSaveDoorsAuditsResponse42.Enc yields "42"; the
                    // count of 26 holds only when DataPath has no trailing separator.
                    tmp = S.Substring(DataPath.Length);
                    tmp = tmp.Substring(26, tmp.Length - 26);
                    tmp = tmp.Substring(0, tmp.Length - 4);
                    DoorId = 0;
                    try
                    {
                        // Parsing before the Select means only a numeric string reaches the filter
                        // expression; a name that is not a number throws FormatException, and that
                        // file is skipped silently.
                        DoorId = Convert.ToUInt32(tmp);
                        DataRow[] DR;
                        DR = DS.DBTable.Select("DOORID = " + tmp);
                        // Audit files for doors that are missing from the door list add no node.
                        if (DR.Length > 0)
                        {
                            string DoorGroupName;
                            string DoorName;

                            DoorGroupName = Convert.ToString(DR[0]["DOORGROUPNAME"]);
                            DoorName = Convert.ToString(DR[0]["DOORNAME"]);

                            AddDoorIfNotThere(DoorGroupName, DoorName, DoorId);
                        }
                    }
                    catch (System.FormatException)
                    {
                    }
                }
            }
            catch (System.FormatException e)
            {
                // Only FormatException is caught and logged here; the tree keeps whatever nodes
                // were added before it was thrown.
                StrLine = "FormatException in PopulateWithAudits: Invalid System Type in PopulateWithAudits: " + e.Message;
                LG = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LG.LogError(StrLine);
            }
                        
        }

        protected override TreeNode AddDoorIfNotThere(string DoorGroupName, string DoorName, uint DoorID)
        {
            bool Found = false;
            bool FoundExact = false;
            TreeNode Dtn = null;

            TreeNode SiteNode = FindOrAddSiteNode(DoorGroupName);
            int ImageIndex = (int) TreeImages.DoorOK;
            
            // check whether the door's audit asks for a registration first
            GlobalValues.CurrentDoorAuditSet_FIPS = new DoorAuditInfoSet_FIPS();
            // Each call replaces GlobalValues.CurrentDoorAuditSet_FIPS, so after a full populate
            // the global holds only the audits of the last door processed.
            DBStore DSAudit = new DBStore_FIPS(ConduitRemoting.MUSaveDoorsAuditsResponse);
            DSAudit.DBTable = GlobalValues.CurrentDoorAuditSet_FIPS.Tables[0];
            DSAudit.DBName = DoorID.ToString();
            bool bDoorAuditExists = DSAudit.Read();
            if(bDoorAuditExists && DSAudit.DBTable.Rows.Count > 0)
            {
                int tmpAuditID = Convert.ToInt32(DSAudit.DBTable.Rows[0]["LOCKAUDITID"]);
                // A first audit row with LOCKAUDITID -1 gives the door the register-first icon; a
                // missing file or an empty table keeps DoorOK.
                if (tmpAuditID == -1)
                {
                    ImageIndex = (int) TreeImages.DoorRegisterFirst;
                }
            }

            // Walks the site's children until it finds a name that sorts after DoorName, and
            // inserts the new node before it. For example, adding C to children B and D compares
            // positive against B and negative against D, so C goes in at index 1.
            for (int i = 0; i < SiteNode.Nodes.Count && (!Found && !FoundExact); i++)
            {
                int N = String.Compare(DoorName.ToUpper(), SiteNode.Nodes[i].Text.ToUpper());
                if (N < 0)
                {
                    Found = true;
                    Dtn = new TreeNode(DoorName);
                    Dtn.ImageIndex = Dtn.SelectedImageIndex = ImageIndex;
                    NodeTag DoorNodeTag;
                    DoorNodeTag.ID = Convert.ToInt32(DoorID);
                    DoorNodeTag.NodeType = NodeTypes.Door;
                    DoorNodeTag.AssociatedFileName = string.Empty;
                    DoorNodeTag.LockFamily = EPLEXLockFamilies.Unknown;
                    Dtn.Tag = DoorNodeTag;
                    SiteNode.Nodes.Insert(i, Dtn);
                }
                else
                {
                    // An existing node with the same name is returned as it is, so its icon is not
                    // updated from the audit read above.
                    if (N == 0)
                    {
                        FoundExact = true;
                        Dtn = SiteNode.Nodes[i];
                    }
                }
            }

            if (!Found && !FoundExact)
            {
                Dtn = new TreeNode(DoorName);
                Dtn.ImageIndex = Dtn.SelectedImageIndex = ImageIndex;
                NodeTag DoorNodeTag;
                DoorNodeTag.AssociatedFileName = string.Empty;
                DoorNodeTag.ID = Convert.ToInt32(DoorID);
                DoorNodeTag.NodeType = NodeTypes.Door;
                DoorNodeTag.LockFamily = EPLEXLockFamilies.Unknown;
                Dtn.Tag = DoorNodeTag;
                SiteNode.Nodes.Add(Dtn);
            }
            return Dtn;
        }

        protected override bool DoorConfigExists(int DoorID)
        {
            bool Result = false;
            
            // Negative IDs return false without touching any file.
            if (DoorID >= 0)
            {
                DBStore_FIPS DS = new DBStore_FIPS(ConduitRemoting.MUGetDoorInfoResponse);

                if (GlobalValues.CurrentDoorConfigSet_FIPS == null)
                {
                    GlobalValues.CurrentDoorConfigSet_FIPS = new DoorConfigSet_FIPS();
                }

                DS.DBTable = GlobalValues.CurrentDoorConfigSet_FIPS.Tables[0];
                // The name is the CFG prefix followed by the decimal door ID; only the file's
                // existence is checked, and nothing is read from it.
                DS.DBName = MUTablePrefixes.CFG.ToString() + DoorID.ToString();
                Result = DS.FileExist();
            }
            return Result;
        }
        #endregion

        #region Public Properties
        public override int SelectedDoorID
        {
            get
            {
                // Stays -1 when nothing is selected, when the selected node is not a door, or when
                // its Tag cast fails.
                int ID = -1;
                try
                {
                    if (DoorsTree.SelectedNode != null)
                    {
                        NodeTag Tag = (NodeTag)DoorsTree.SelectedNode.Tag;
                        if (Tag.NodeType == NodeTypes.Door)
                        {
                            ID = Convert.ToInt32(Tag.ID);
                        }
                    }
                }
                catch (System.InvalidCastException e)
                {
                    PCMUUtilities.LogError("InvalidCastException in SelectedDoorID: " + e.Message);
                }
                return ID;
            }
        }
        #endregion
    }
}
