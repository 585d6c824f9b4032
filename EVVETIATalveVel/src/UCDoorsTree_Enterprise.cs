/*
 * Fills a WinForms door tree for the enterprise mode from stored data. AddDoorIfNotThere places
 * one door under its group in case-insensitive name order, choosing its icon from the door's saved
 * audit. PopulateWithAudits rebuilds the whole tree from the audit files in the data folder,
 * grouping them by the group name held in each file name. Each audit read replaces the shared
 * audit set in GlobalValues, so after a call those globals hold the last audit read.
 * DoorConfigExists and SelectedDoorID answer whether a door's configuration is stored and which
 * door is selected.
 */
using System;
using System.Windows.Forms;
using System.IO;

using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel;

namespace EVVETIA.TalveVel
{
    class UCDoorsTree_Enterprise : UCDoorsTree
    {
        protected override TreeNode AddDoorIfNotThere(
                    string DoorGroupName,
                    string DoorName,
                    uint DoorID)
        {
            // The loop below stops at the first insert or match, so the door is never added twice
            // and the index is not used after Insert shifts the nodes.
            bool AlreadyThere = false, Added = false;

            TreeNode DGNode, DoorNode = null;
            NodeTag tNodeTag;
            // NodeTag is a struct, so every field must be set before it is copied into a Tag; this
            // one is set once here and the rest per node. Each Tag gets its own boxed copy, so
            // reusing the local does not change earlier nodes.
            tNodeTag.AssociatedFileName = string.Empty;

            DGNode = FindOrAddSiteNode(DoorGroupName);

            int DoorImage = (int)TreeImages.LockNotUploaded; // set to default if no audits

            // check if door has been audited
            GlobalValues.CurrentDoorAuditSet_Enterprise = new DoorAuditInfoSet_Enterprise();
            // This constructor defaults to the XML file store; the door's audit is looked up by
            // the door ID alone.
            DBStore_Enterprise DBStore_Enterprise = new DBStore_Enterprise(ConduitRemoting.MUSaveDoorsAuditsResponse);
            DBStore ds = DBStore_Enterprise.DataStore;
            ds.DBTable = GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0];
            ds.DBName = DoorID.ToString();
            bool Success = ds.Read();
            // A read that fails or finds no rows keeps the not-uploaded icon.
            if (Success && ds.DBTable.Rows.Count > 0)
            {
                int uploaded = Convert.ToInt32(ds.DBTable.Rows[0]["LOCKAUDITID"]);
                // A LOCKAUDITID of -1 in the first row marks the audit as uploaded; any other
                // value leaves the default icon.
                if (uploaded == -1)
                {
                    DoorImage = (int)TreeImages.LockUploaded;
                }
            }

            for (int inode = 0; inode < DGNode.Nodes.Count && (AlreadyThere == false && Added == false); inode++)
            {
                // Both names are upper-cased so the order ignores case; for example adding "beta"
                // under "Alpha" and "Gamma" compares greater than ALPHA, then less than GAMMA, and
                // is inserted at index 1.
                int Order = string.Compare(DoorName.ToUpper(), DGNode.Nodes[inode].Text.ToUpper());
                if (Order < 0)
                {
                    Added = true;
                    DoorNode = new TreeNode(DoorName);
                    DoorNode.ImageIndex = DoorNode.SelectedImageIndex = DoorImage;

                    tNodeTag.ID = Convert.ToInt32(DoorID);
                    tNodeTag.NodeType = NodeTypes.Door;

                    tNodeTag.LockFamily = EPLEXLockFamilies.FamilyUnknown;
                    DoorNode.Tag = tNodeTag;
                    DGNode.Nodes.Insert(inode, DoorNode);
                }
                else if (Order == 0)
                {
                    // A door with the same name, in any case, keeps its existing node, tag and
                    // icon; the audit state read above is not applied to it.
                    AlreadyThere = true;
                    DoorNode = DGNode.Nodes[inode];
                }
            }

            // No existing name sorted after this one, including when the group is empty, so the
            // door goes at the end.
            if (Added == false && AlreadyThere == false)
            {
                DoorNode = new TreeNode(DoorName);
                DoorNode.ImageIndex = DoorNode.SelectedImageIndex = DoorImage;

                tNodeTag.ID = Convert.ToInt32(DoorID);
                tNodeTag.NodeType = NodeTypes.Door;

                tNodeTag.LockFamily = EPLEXLockFamilies.FamilyUnknown;
                DoorNode.Tag = tNodeTag;
                DGNode.Nodes.Add(DoorNode);
            }

            return DoorNode;
        }

        public override void PopulateWithAudits()
        {
            // Leaves out audits already marked as uploaded.
            PopulateWithAudits(false);
        }
        /// <summary>
        /// Clears the tree first, so doors added by AddDoorIfNotThere are dropped and only audit
        /// files are listed under a single Site root.
        /// </summary>
        public override void PopulateWithAudits(bool includeSentAudits)
        {
            try
            {
                TreeNode RootNode = null, GroupNode = null, DoorNode = null;
                NodeTag tNodeTag;
                tNodeTag.AssociatedFileName = string.Empty;

                //Clear out the tree and statup a new one
                DoorsTree.Nodes.Clear();

                RootNode = new TreeNode("Site");
                RootNode.ImageIndex = Convert.ToInt32(TreeImages.DoorGroup);
                RootNode.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorGroup);
                tNodeTag.NodeType = NodeTypes.Root;
                tNodeTag.ID = 0;
                tNodeTag.LockFamily = EPLEXLockFamilies.FamilyUnknown;
                RootNode.Tag = tNodeTag;
                DoorsTree.Nodes.Add(RootNode);

                string sDataPath = GlobalValues.DataPath;
                // Only .Enc audit files with this prefix are listed; the part after the prefix is
                // read as a 20-character group, a 20-character door and a 2-digit lock family.
                string[] sFileList = Directory.GetFiles(sDataPath, "MUSaveDoorsAuditsResponse_???????????????????????????????????????????.Enc");
                foreach (string sFile in sFileList)
                {
                    // The offset is found in the full path, so the pieces are taken relative to
                    // the prefix, not to the start of the string.
                    int sStartIdx = sFile.IndexOf("MUSaveDoorsAuditsResponse_", 0) + "MUSaveDoorsAuditsResponse_".Length;
                    // A name too short for these substrings throws, which the outer catch turns
                    // into one error message that ends the scan, leaving the nodes added so far.
                    string sGroup = sFile.Substring(sStartIdx, 20);
                    string sDoor = sFile.Substring(sStartIdx + 20, 20);
                    string sLockType = sFile.Substring(sStartIdx + 40, 2);
                    int tLockType = 0;
                    try
                    {
                        tLockType = Convert.ToInt32(sLockType);
                    }
                    catch (Exception)
                    {
                        // A lock family that is not a number skips only this file; a number
                        // matching neither family below is also ignored.
                        continue;
                    }
                    EPLEXLockFamilies lockFamily = (EPLEXLockFamilies)tLockType;

                    DBStore_Enterprise DBStore_Enterprise = new DBStore_Enterprise(ConduitRemoting.MUSaveDoorsAuditsResponse);
                    // The store name is the underscore and the three pieces, the same text that
                    // follows MUSaveDoorsAuditsResponse in the file name.
                    DBStore_Enterprise.DBName = "_" + sGroup + sDoor + sLockType;

                    // The two branches differ only in which data set receives the rows and which
                    // family is written into the door's tag.
                    if (lockFamily == EPLEXLockFamilies.Family200_4x20)
                    {
                        GlobalValues.CurrentDoorAuditSet_Enterprise = new DoorAuditInfoSet_Enterprise();
                        DBStore_Enterprise.DBTable = GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0];
                        DBStore_Enterprise.Read();
                        // An empty or unreadable file leaves no rows and is passed over, so the
                        // remaining audits are still listed.
                        if (GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }
                        bool uploaded = (Convert.ToInt32(GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0].Rows[0]["LOCKAUDITID"]) == -1);
                        // Uploaded audits appear only when includeSentAudits is true; the rest
                        // always appear.
                        if (!uploaded || includeSentAudits)
                        {
                            bool Found = false;
                            int inode = 0;
                            // Groups are matched by exact, case-sensitive text, unlike the
                            // case-insensitive door order in AddDoorIfNotThere; a new group is
                            // appended, not sorted.
                            while (inode < RootNode.Nodes.Count && !Found)
                            {
                                GroupNode = RootNode.Nodes[inode];
                                if (GroupNode.Text == sGroup)
                                {
                                    Found = true;
                                }
                                else
                                {
                                    inode++;
                                }
                            }

                            if (!Found)
                            {
                                GroupNode = new TreeNode(sGroup);
                                GroupNode.ImageIndex = Convert.ToInt32(TreeImages.DoorGroup);
                                GroupNode.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorGroup);
                                tNodeTag.NodeType = NodeTypes.Site;
                                tNodeTag.ID = 0;
                                tNodeTag.LockFamily = EPLEXLockFamilies.FamilyUnknown;
                                GroupNode.Tag = tNodeTag;
                                inode = RootNode.Nodes.Add(GroupNode);
                            }

                            // Doors here are appended in file order, not sorted, and their tag ID
                            // is 0, so SelectedDoorID returns 0 for them.
                            DoorNode = new TreeNode(sDoor);
                            if (uploaded)
                            {
                                DoorNode.ImageIndex = Convert.ToInt32(TreeImages.AuditUploaded);
                                DoorNode.SelectedImageIndex = Convert.ToInt32(TreeImages.AuditUploaded);
                            }
                            else
                            {
                                DoorNode.ImageIndex = Convert.ToInt32(TreeImages.AuditNeedsUpload);
                                DoorNode.SelectedImageIndex = Convert.ToInt32(TreeImages.AuditNeedsUpload);
                            }
                            tNodeTag.NodeType = NodeTypes.Door;
                            tNodeTag.ID = 0;
                            tNodeTag.LockFamily = EPLEXLockFamilies.Family200_4x20;
                            DoorNode.Tag = tNodeTag;
                            GroupNode.Nodes.Add(DoorNode);
                        }
                    }
                    else if (lockFamily == EPLEXLockFamilies.FamilyFIPS)
                    {
                        GlobalValues.CurrentDoorAuditSet_Enterprise_950 = new DoorAuditInfoSet_Enterprise_950();
                        DBStore_Enterprise.DBTable = GlobalValues.CurrentDoorAuditSet_Enterprise_950.Tables[0];
                        DBStore_Enterprise.Read();
                        if (GlobalValues.CurrentDoorAuditSet_Enterprise_950.Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }
                        // Same -1 test as the other family, read from the first row of this
                        // family's table.
                        bool uploaded = (Convert.ToInt32(GlobalValues.CurrentDoorAuditSet_Enterprise_950.Tables[0].Rows[0]["LOCKAUDITID"]) == -1);
                        if (!uploaded || includeSentAudits)
                        {
                            bool Found = false;
                            int inode = 0;
                            while (inode < RootNode.Nodes.Count && !Found)
                            {
                                GroupNode = RootNode.Nodes[inode];
                                if (GroupNode.Text == sGroup)
                                {
                                    Found = true;
                                }
                                else
                                {
                                    inode++;
                                }
                            }

                            if (!Found)
                            {
                                GroupNode = new TreeNode(sGroup);
                                GroupNode.ImageIndex = Convert.ToInt32(TreeImages.DoorGroup);
                                GroupNode.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorGroup);
                                tNodeTag.NodeType = NodeTypes.Site;
                                tNodeTag.ID = 0;
                                tNodeTag.LockFamily = EPLEXLockFamilies.FamilyUnknown;
                                GroupNode.Tag = tNodeTag;
                                inode = RootNode.Nodes.Add(GroupNode);
                            }

                            DoorNode = new TreeNode(sDoor);
                            if (uploaded)
                            {
                                DoorNode.ImageIndex = Convert.ToInt32(TreeImages.AuditUploaded);
                                DoorNode.SelectedImageIndex = Convert.ToInt32(TreeImages.AuditUploaded);
                            }
                            else
                            {
							    DoorNode.ImageIndex = Convert.ToInt32(TreeImages.AuditNeedsUpload);
                                DoorNode.SelectedImageIndex = Convert.ToInt32(TreeImages.AuditNeedsUpload);
                            }
                            tNodeTag.NodeType = NodeTypes.Door;
                            tNodeTag.ID = 0;
                            tNodeTag.LockFamily = EPLEXLockFamilies.FamilyFIPS;
                            DoorNode.Tag = tNodeTag;
                            GroupNode.Nodes.Add(DoorNode);
                        }
                    }
                }

            }
            catch (Exception ExceptionObject)
            {
                // Any exception during the scan lands here, so the tree keeps whatever was added
                // before it.
                MessageBox.Show("Error loading audits: " + ExceptionObject.Message, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Returns false for a negative ID without touching storage; otherwise only checks that the
        /// door's configuration store exists, reading none of it.
        /// </summary>
        protected override bool DoorConfigExists(int DoorID)
        {
            bool doorConfigExists = false;
            if (DoorID >= 0)
            {
                DBStore_Enterprise DBStore_Enterprise = new DBStore_Enterprise(ConduitRemoting.MUGetDoorInfoResponse);
                // The shared configuration set is made only once and reused on later calls.
                if (GlobalValues.CurrentDoorConfigSet_Enterprise == null)
                {
                    GlobalValues.CurrentDoorConfigSet_Enterprise = new DoorConfigSet_Enterprise();
                }
                DBStore_Enterprise.DBTable = GlobalValues.CurrentDoorConfigSet_Enterprise.Tables[0];
                // The name is the enum member's name followed by the ID; for example DoorID 12
                // gives "CFG12".
                DBStore_Enterprise.DBName = MUTablePrefixes.CFG.ToString() + DoorID.ToString();

                doorConfigExists = DBStore_Enterprise.DataStore.FileExist();
            }

            return doorConfigExists;
        }

        public override int SelectedDoorID
        {
            get
            {
                // -1 means no selection or a selected node that is not a door, such as a group or
                // the root.
                int ret = -1;
                try
                {
                    if (DoorsTree.SelectedNode != null)
                    {
                        if (((NodeTag)DoorsTree.SelectedNode.Tag).NodeType == NodeTypes.Door)
                        {
                            ret = Convert.ToInt32(((NodeTag)DoorsTree.SelectedNode.Tag).ID);
                        }
                    }
                }
                catch (InvalidCastException ice)
                {
                    // A Tag that is not a NodeTag is logged and -1 is returned instead of failing.
                    EVVETIA.GEN.Tools.LogMessages lm = new EVVETIA.GEN.Tools.LogMessages("E-Plex PCMU", "E-Plex PCMU");
                    lm.LogError(ice);
                }
                return ret;
            }
        }
    }
}
