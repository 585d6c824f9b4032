/*
 * Abstract WinForms user control that shows doors as a tree, with a root node, site (door group)
 * nodes under it and door nodes under each site. Each node carries a NodeTag struct with its kind,
 * ID and lock family. PopulateDoorsTree reads the door list through a store chosen by
 * GlobalValues.SystemType and builds the branches from rows sorted by group and door name. It
 * picks each door's icon with DoorConfigExists, which subclasses supply along with SelectedDoorID
 * and the audit population methods. Check boxes cascade from a node to its descendants,
 * BeforeCheck caps them at MaxChecks doors, and the checked set is read back through
 * CheckedDoorCount, GetCheckedDoorIDs and CheckedDoorIDs. Selection, double click, the Enter key
 * and other key presses reach callers through public delegate fields and setters, and selection
 * notifications start only after the first Application.Idle that follows Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using EVVETIA.GEN.Tools;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Abstract class
    /// </summary>
    public abstract class UCDoorsTree : UserControl
    {
        /// <summary>
        /// Icons used in the tree
        /// </summary>
        protected enum TreeImages
        {
            /// <summary>
            /// The members are cast to int and used as indexes into ilIcons, so their order must
            /// match the image order: DoorNeedsProgramming is 0 and AuditNoAudit is 6, matching the
            /// seven keys set in InitializeComponent.
            /// </summary>
            DoorNeedsProgramming,
            DoorOK,
            DoorNoInfoAvailable,
            DoorGroup,
            AuditNeedsUpload,
            AuditUploaded,
            AuditNoAudit,

            // Other names the subclasses use for the same images.
            LockNotUploaded = AuditNeedsUpload,
            /// <summary>
            /// The aliases take the value of the member they name, so AuditUploaded, LockUploaded
            /// and DoorRegisterFirst all give image index 5 and compare equal when ImageIndex
            /// values are tested.
            /// </summary>
            LockUploaded = AuditUploaded,
            DoorRegisterFirst = AuditUploaded
        };
        /// <summary>
        /// The host assigns these callback signatures to the public fields below, and each field is
        /// invoked only when it is non-null.
        /// </summary>
        public delegate void NotifySelectionChanged();
        public delegate void NotifyDoubleClick();
        public delegate void NotifyKeyPress(System.Windows.Forms.KeyPressEventArgs e);
        public delegate void NotifyCheckCanceled();
        public delegate void NotifyCheckedDoorCount(int TotalCHeckedDoors);
        /// <summary>
        /// Root, Site and Door are the kinds this class assigns to nodes and tests for.
        /// </summary>
        public enum NodeTypes { Unknown, Root, Site, Door, LockType }
        /// <summary>
        /// The struct is boxed into TreeNode.Tag and read back by casting. Every node whose Tag
        /// these members read must hold one, or the cast throws. A cast gives a copy, so a changed
        /// tag only takes effect once it is assigned to Tag again.
        /// </summary>
        public struct NodeTag// this is the data structure that is associated with each node of the tree
        {
            /// <summary>
            /// For door nodes this is the DOORID. For sites it is the group ID on FIPS or
            /// Enterprise, -1 on Standard, and 0 for the root and for sites made by NewSiteNode.
            /// </summary>
            public int ID;
            public NodeTypes NodeType;
            /// <summary>
            /// Every node built in this class sets this to an empty string.
            /// </summary>
            public string AssociatedFileName;
            public EPLEXLockFamilies LockFamily;
        };


        /// <summary>
        /// PopulateDoorsTree calls this once per door row to choose the door's icon, and
        /// SelectedDoorExists calls it for the selected door.
        /// </summary>
        protected abstract bool DoorConfigExists(int DoorID);
        //=true if a door configuration exists for passed DoorID

        public abstract void PopulateWithAudits();
        public abstract void PopulateWithAudits(bool includeSentAudits);
        /// <summary>
        /// AfterSelect treats a negative value as "no door selected" and sends an empty name to the
        /// selection-changed notice.
        /// </summary>
        public abstract int SelectedDoorID { get; }


        /// <summary>
        /// BeforeCheck enforces this limit on checked doors.
        /// </summary>
        private const int MaxChecks = 100;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The field is protected so subclasses can add and read nodes directly.
        /// </summary>
        protected System.Windows.Forms.TreeView DoorsTree = null;
        private System.Windows.Forms.BindingSource tableBindingSource;
        public System.Windows.Forms.ImageList ilIcons;

        /// <summary>
        /// PopulateDoorsTree calls this with 0, and AfterCheck calls it with CheckedDoorCount after
        /// every check change.
        /// </summary>
        public NotifyCheckedDoorCount NotifyCheckedDoorCountProc;
        /// <summary>
        /// Called when BeforeCheck refuses a check because of MaxChecks.
        /// </summary>
        public NotifyCheckCanceled NotifyCheckCanceledProc;

        /// <summary>
        /// Holds the number of door rows read by the last PopulateDoorsTree. BeforeCheck uses it to
        /// decide whether the root may be checked.
        /// </summary>
        private int m_TotalDoorCount;
        /// <summary>
        /// Invoked for every key press except Enter, which is sent as a double click instead.
        /// </summary>
        private KeypressNotification m_KeyPressNotification;	// This call-back struc is used to notify the user of a keypress event
        public NotifyDoubleClick DoubleClickNotification=null;// This call-up struc is used to notify the user of a double click event
        public NotifySelectionChanged SelectionNotification=null;
        /// <summary>
        /// Holds the node last highlighted by AfterSelect. removeSelectedNode acts on this node,
        /// not on TreeView.SelectedNode, so a selection made before LoadComplete is not the one
        /// removed.
        /// </summary>
        private TreeNode m_CurrentNode;
        private GeneralNotification m_Notification=null;
        private GeneralNotificationWithMsg m_SelectionChanged=null;
        private DoorTreeOperation m_operation;
        /// <summary>
        /// MouseDown sets this when the click count is above one, and the next BeforeExpand or
        /// BeforeCollapse consumes it. A double click therefore fires DoubleClickNotification
        /// without toggling the branch.
        /// </summary>
        private bool m_CancelExpand;
        /// <summary>
        /// Stays false until the first idle after Load. Until then AfterSelect does nothing, so
        /// selections made while the form loads raise no notifications and no highlight.
        /// </summary>
        private bool LoadComplete;

        /// <summary>
        /// The components container owns ilIcons and tableBindingSource, so disposing it releases
        /// both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree, icon list and binding source, and wires the tree's events to the
        /// handlers below. KeyPress is attached to both the tree and the control itself, and both
        /// use the same handler. The image list comes from the embedded resource stream, with seven
        /// keys in TreeImages order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDoorsTree));
            this.DoorsTree = new System.Windows.Forms.TreeView();
            this.ilIcons = new System.Windows.Forms.ImageList(this.components);
            this.tableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tableBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // DoorsTree
            // 
            this.DoorsTree.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DoorsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DoorsTree.ImageIndex = 0;
            this.DoorsTree.ImageList = this.ilIcons;
            this.DoorsTree.Location = new System.Drawing.Point(0, 0);
            this.DoorsTree.Name = "DoorsTree";
            this.DoorsTree.SelectedImageIndex = 0;
            this.DoorsTree.Size = new System.Drawing.Size(169, 200);
            this.DoorsTree.TabIndex = 0;
            this.DoorsTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.DoorsTree_AfterCheck);
            this.DoorsTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.DoorsTree_BeforeExpand);
            this.DoorsTree.DoubleClick += new System.EventHandler(this.DoorsTree_DoubleClick);
            this.DoorsTree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.DoorsTree_BeforeCollapse);
            this.DoorsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DoorsTree_AfterSelect);
            this.DoorsTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DoorsTree_MouseDown);
            this.DoorsTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DoorsTree_KeyPress);
            this.DoorsTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.DoorsTree_BeforeCheck);
            // 
            // ilIcons
            // 
            this.ilIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons.ImageStream")));
            this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilIcons.Images.SetKeyName(0, "resource.png");
            this.ilIcons.Images.SetKeyName(1, "resource1.png");
            this.ilIcons.Images.SetKeyName(2, "resource2.bmp");
            this.ilIcons.Images.SetKeyName(3, "resource3.bmp");
            this.ilIcons.Images.SetKeyName(4, "resource4.png");
            this.ilIcons.Images.SetKeyName(5, "resource5.bmp");
            this.ilIcons.Images.SetKeyName(6, "resource6.png");
            // 
            // tableBindingSource
            // 
            this.tableBindingSource.DataSource = typeof(DoorListSet);
            this.tableBindingSource.Position = 0;
            // 
            // UCDoorsTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.Controls.Add(this.DoorsTree);
            this.Name = "UCDoorsTree";
            this.Size = new System.Drawing.Size(169, 200);
            this.Load += new System.EventHandler(this.UCDoorsTree_Load);
            this.Leave += new System.EventHandler(this.UCDoorsTree_Leave);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DoorsTree_KeyPress);
            this.Enter += new System.EventHandler(this.UCDoorsTree_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.tableBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Callers set this key-press callback, and DoorsTree_KeyPress invokes it for non-Enter
        /// keys.
        /// </summary>
        public KeypressNotification KeyPressNotification
        {
            get { return m_KeyPressNotification; }
            set { m_KeyPressNotification = value; }
        }

        public DoorTreeOperation Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }

        /// <summary>
        /// This setter only stores the value. AfterSelect later calls it with the selected door's
        /// text.
        /// </summary>
        public GeneralNotificationWithMsg SelectionChangedNotice
        {
            set { m_SelectionChanged = value; }
        }
        public GeneralNotification DirtyTreeNotice
        {
            set { m_Notification = value; }
        }

        /// <summary>
        /// Stores the dirty-tree notice before the controls are built. It can also be set later
        /// through DirtyTreeNotice.
        /// </summary>
        public UCDoorsTree(GeneralNotification N)
        {
            LoadComplete = false;
            m_Notification = N;
            InitializeComponent();
        }


        public UCDoorsTree() 
        {
            LoadComplete = false;
            InitializeComponent();
        }

        /// <summary>
        /// Returns false when the subclass's lookup throws InvalidCastException, after logging it.
        /// Any other exception reaches the caller.
        /// </summary>
        public bool SelectedDoorExists()
		{
			//Assumes that the eplexTree has already been populated;
			bool ret = false;
            try
            {
                ret = this.DoorConfigExists(this.SelectedDoorID);
            }
            catch (InvalidCastException e)
            {
                LogMessages lm = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                lm.LogError(e);
            }
            return ret;
		}//DoorExists

        /// <summary>
        /// Returns NoAudit for a negative ID or when no stored file exists for the door. Otherwise
        /// it reads that file into the shared audit table and checks the first row. Standard system
        /// type reaches the default branch and throws NotImplementedException.
        /// </summary>
        private AuditStatus DoorAuditExists(int DoorID)
        {
            AuditStatus ret = AuditStatus.NoAudit;

            if (DoorID >= 0)
            {
                DBStore ds;
                switch (GlobalValues.SystemType)
                {
                    case SystemTypes.Enterprise:
                        DBStore_Enterprise dse = new DBStore_Enterprise(ConduitRemoting.MUSaveDoorsAuditsResponse);
                        ds = dse.DataStore;
                        break;
                    case SystemTypes.FIPS:
                        ds = new DBStore_FIPS(ConduitRemoting.MUSaveDoorsAuditsResponse);
                        break;
                    default:
                        throw new NotImplementedException();
                }

                // The shared audit set is created on first use so that Tables[0] exists before it
                // is bound to the store.
                if (GlobalValues.CurrentDoorAuditSet_Enterprise == null)
                    GlobalValues.CurrentDoorAuditSet_Enterprise = new DoorAuditInfoSet_Enterprise();

                ds.DBTable= GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0];
                // The store is named by the door ID in decimal, so door 42 is read from the store
                // named "42".
                ds.DBName = DoorID.ToString();
                if (ds.FileExist())
                {

                    ds.Read();
                    if (ds.DBTable.Rows.Count > 0)
                    {
                        // A LOCKAUDITID of -1 in the first row means the audit was uploaded, and
                        // any other value means it is still pending. An empty table leaves
                        // NoAudit.
                        if(Convert.ToInt32(ds.DBTable.Rows[0]["LOCKAUDITID"]) == -1)
                        ret = AuditStatus.AuditUploaded;
                        else
                            ret=AuditStatus.AuditNotUploaded;
                    }
                }
            }
            return ret;
        }//TreeDoorAuditExists


        /// <summary>
        /// Searches only the top-level nodes, comparing names case-insensitively, and keeps them
        /// sorted. An existing site is returned as is. A new site goes before the first larger
        /// name, or at the end. Example: with "ALPHA" and "GAMMA", "beta" compares above ALPHA and
        /// below GAMMA, so it is inserted at index 1. Found marks an insertion and Added marks a
        /// match, and either flag stops the loop.
        /// </summary>
        protected TreeNode FindOrAddSiteNode(string SiteName)
        {
            bool Found = false, Added = false;
            TreeNode SiteNode = null;
            for (int i = 0; i < this.DoorsTree.Nodes.Count && (!Found && !Added); i++)
            {
                int compare = String.Compare(SiteName.ToUpper(), DoorsTree.Nodes[i].Text.ToUpper());
                if (compare < 0)
                {
                    Found = true;
                    SiteNode = NewSiteNode(SiteName);
                    DoorsTree.Nodes.Insert(i, SiteNode);
                }
                else if (compare == 0)
                {
                    Added = true;
                    SiteNode = DoorsTree.Nodes[i];
                }
            }
            if (!Found && !Added)
            {
                SiteNode = NewSiteNode(SiteName);
                DoorsTree.Nodes.Add(SiteNode);
            }
            return SiteNode;
        }

        /// <summary>
        /// A site made here carries ID 0 and Unknown lock family, unlike the sites
        /// PopulateDoorsTree builds.
        /// </summary>
        private TreeNode NewSiteNode(string SiteName)
        {
            TreeNode SiteNode = new TreeNode(SiteName);
            SiteNode.ImageIndex = SiteNode.SelectedImageIndex = (int)TreeImages.DoorGroup;
            NodeTag dataT;
            dataT.AssociatedFileName = String.Empty;
            dataT.ID = 0;
            dataT.NodeType = NodeTypes.Site;
            dataT.LockFamily = EPLEXLockFamilies.Unknown;
            SiteNode.Tag = dataT;
            return SiteNode;
        }

        /// <summary>
        /// The base version always throws, so a subclass must override this before calling it.
        /// </summary>
        protected virtual TreeNode AddDoorIfNotThere(string DoorGroupName, string DoorName, uint DoorID)
        {
            throw new NotImplementedException("AddDoorIfNotThere");
        }

        /// <summary>
        /// Resets all the door images to "no_information" state
        /// </summary>
        public void ResetAllImages()
        {
            // Walks only doors two levels below the first top-level node, which is the root in the
            // layout PopulateDoorsTree builds. An empty tree throws on Nodes[0].
            foreach (TreeNode subSite in this.DoorsTree.Nodes[0].Nodes)
            {
                foreach (TreeNode door in subSite.Nodes)
                {
                    door.ImageIndex = Convert.ToInt32(TreeImages.DoorNoInfoAvailable);//Icon image
                    door.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorNoInfoAvailable);//Icon image
                }
            }
        }//TreeResetAllImages

        public void ExpandAllNodes()
        {
            this.DoorsTree.ExpandAll();
        }//TreeExpandAllNodes

        /// <summary>
        /// Used to set the selected node in the tree with the door OK icon
        /// </summary>
        public void SetSelectedDoorIconClean()
        {
            // Needs a selected node that has a parent, otherwise a NullReferenceException is
            // thrown. Only ImageIndex changes. Collapsing and then expanding the parent redraws
            // that branch.
            this.DoorsTree.SelectedNode.ImageIndex = Convert.ToInt32(TreeImages.DoorOK);
            TreeNode Parent = this.DoorsTree.SelectedNode.Parent;
            Parent.Collapse();
            Parent.ExpandAll();
        }//TreeSetSelectedDoorIconClean

        /// <summary>
        /// Used to populate the door tree control from the stored door list
        /// </summary>
        public int PopulateDoorsTree()
        {
            // Rebuilds the whole tree: it clears it, adds a root labelled "Site", reads the door
            // list, and appends one door node per row under its site. It returns the row count. An
            // IOException or ArgumentOutOfRangeException shows a message and returns 0, leaving
            // whatever nodes were already added. Other exceptions propagate.
            TreeNode Site = null;// this will create a site group
            NodeTag dataT;
            int CurrentSiteID;
            int CurrentSiteNodeIndex = -1;
            int TotalSites = -1;
            string CurrentSiteName = string.Empty;
            DBStore ds = null;
            DBStore_Enterprise dse;

            try
            {
                #region Dataset declarations
                DataRow[] x;

                #endregion
                Site = null;
                DoorsTree.Nodes.Clear();
                Site = new TreeNode("Site");
                dataT.NodeType = NodeTypes.Root;
                dataT.ID = 0;
                dataT.AssociatedFileName = string.Empty;
                dataT.LockFamily = EPLEXLockFamilies.Unknown;
                Site.Tag = dataT;
                Site.ImageIndex = Convert.ToInt32(TreeImages.DoorGroup);
                Site.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorGroup);

                DoorsTree.Nodes.Add(Site);

                // The store class depends on the system type, and an unknown type throws before
                // any rows are read.
                switch (GlobalValues.SystemType)
                {
                    case SystemTypes.Enterprise:
                        dse = new DBStore_Enterprise(ConduitRemoting.MUGetDoorListResponse);
                        ds = dse.DataStore;
                        break;
                    case SystemTypes.FIPS:
                        ds = new DBStore_FIPS(ConduitRemoting.MUGetDoorListResponse);
                        break;
                    case SystemTypes.Standard:
                        ds = new DBStore_Standard(ConduitRemoting.MUGetDoorListResponse);
                        break;
                    default:
                        throw new NotImplementedException();
                }

                // The rows are read into the shared GlobalValues.CurrentDoorListSet table, so
                // other code that uses that set sees this data.
                ds.DBTable = GlobalValues.CurrentDoorListSet.Tables[0];
                ds.Read();

                // Rows are sorted by group name and then door name, so each group's doors are
                // consecutive and in name order. A new site starts only when the group changes
                // from the previous row. Example: rows (A,1), (A,2), (B,3) give two sites holding
                // 2 and 1 doors.
                x = ds.DBTable.Select(string.Empty, "DOORGROUPNAME, DOORNAME");
                this.m_TotalDoorCount = x.Length;

                if(NotifyCheckedDoorCountProc != null)
                    NotifyCheckedDoorCountProc(0);


                int y;

                for (y = 0; y < x.Length; y++)
                {
                //Build up the Site Node first
                    switch (GlobalValues.SystemType)
                   {
                        case SystemTypes.FIPS:
                        case SystemTypes.Enterprise:
                        {
                            CurrentSiteID = Convert.ToInt32(x[y]["DOORGROUPID"]);
                            // TotalSites holds the last group ID seen. Because it starts at -1,
                            // the first row opens a site unless its group ID is -1.
                            if (CurrentSiteID != TotalSites)
                            {
                                TotalSites = CurrentSiteID;
                                Site = new TreeNode(Convert.ToString(x[y]["DOORGROUPNAME"]));
                                Site.ImageIndex = Convert.ToInt32(TreeImages.DoorGroup);//Icon image
                                Site.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorGroup);//Icon image

                                dataT.AssociatedFileName = String.Empty;
                                dataT.ID=CurrentSiteID;
                                dataT.NodeType = NodeTypes.Site;
                                Site.Tag = dataT;



                                // The index of the newest site is kept so that each following door
                                // row is appended to it.
                                CurrentSiteNodeIndex=DoorsTree.Nodes[0].Nodes.Add(Site);
                            }

                            break;
                        }
                        case SystemTypes.Standard:
                        {
                                string siteName = Convert.ToString(x[y]["DOORGROUPNAME"]);
                                // On Standard systems sites are told apart by name, compared
                                // case-insensitively. CurrentSiteName starts empty, so the first
                                // row opens a site unless its group name is empty.
                                if (siteName.ToUpper().CompareTo(CurrentSiteName.ToUpper())!=0)
                                {
                                    CurrentSiteName = siteName;
                                    Site = new TreeNode(siteName);
                                    Site.ImageIndex = Convert.ToInt32(TreeImages.DoorGroup);//Icon image
                                    Site.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorGroup);//Icon image

                                    dataT.AssociatedFileName = String.Empty;
                                    // Standard rows carry no group ID, so site tags get -1.
                                    dataT.ID = -1;
                                    dataT.NodeType = NodeTypes.Site;
                                    Site.Tag = dataT;



                                    CurrentSiteNodeIndex = DoorsTree.Nodes[0].Nodes.Add(Site);
                                }
                            break;
                        }
                       default:
                            throw new NotImplementedException();
                   }
                //now add in the door nodes
                    TreeNode Door = new TreeNode(Convert.ToString(x[y]["DOORNAME"]));
                    // A door with a stored configuration gets the needs-programming icon when
                    // DIRTY is true and the OK icon otherwise. Without a configuration it gets the
                    // no-information icon.
                    if (this.DoorConfigExists(Convert.ToInt32(x[y]["DOORID"])))
                    {
                        if (Convert.ToBoolean(x[y]["DIRTY"]))
                        {
                            Door.ImageIndex = Convert.ToInt32(TreeImages.DoorNeedsProgramming);
                            Door.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorNeedsProgramming);
                        }
                        else
                        {
                            Door.ImageIndex = Convert.ToInt32(TreeImages.DoorOK);
                            Door.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorOK);
                        }
                    }
                    else
                    {
                        Door.ImageIndex = Convert.ToInt32(TreeImages.DoorNoInfoAvailable);//Icon image
                        Door.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorNoInfoAvailable);//Icon image
                    }
                    dataT.AssociatedFileName = String.Empty;
                    dataT.ID = Convert.ToInt32(x[y]["DOORID"]);

                    int LockType = 0;
                    // A null LOCKTYPEID is treated as 0 before the cast to DBLOCKTYPES.
                    if (x[y]["LOCKTYPEID"] != DBNull.Value)
                        LockType = Convert.ToInt32(x[y]["LOCKTYPEID"]);

                    DBLOCKTYPES _LockType = (DBLOCKTYPES)LockType;

                    // The four Solitaire types map to the Solitaire family. Every other value,
                    // including unknown numbers, maps to Multiple.
                    switch (_LockType)	//NOTE: Mul_Lock_Acc is userlevel controlled - not lock type controlled
                    {
                        case DBLOCKTYPES.Solitaire950:
                        case DBLOCKTYPES.Solitaire970:
                        case DBLOCKTYPES.SolitaireCardReader:
                        case DBLOCKTYPES.SolitairePanicDevice:
                            dataT.LockFamily = EPLEXLockFamilies.Solitaire;
                            break;
                        default:
                            dataT.LockFamily = EPLEXLockFamilies.Multiple;
                            break;
                    }

                    // Door.Name holds the lock type ID as text. Convert.ToString gives an empty
                    // string for a null column.
                    Door.Name = Convert.ToString(x[y]["LOCKTYPEID"]);
                    dataT.NodeType=NodeTypes.Door;
                    Door.Tag = dataT;

                    // Doors are appended under the root's child at CurrentSiteNodeIndex, which is
                    // the site opened for this row or an earlier one.
                    DoorsTree.Nodes[0].Nodes[CurrentSiteNodeIndex].Nodes.Add(Door);
                }
                return x.Length;
            }
            catch (IOException err)
            {
                MessageBox.Show("Error reading Door list: " + err.Message, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (ArgumentOutOfRangeException err)
            {
                MessageBox.Show("Error reading Door list (Argument out of Range Exception:\n" + err.Message, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }//TreePopulateDoorsTree

        /// <summary>
        /// Used to signify whether the door tree control should have checkboxes
        /// </summary>
        public void HasCheckBoxes(bool HasCheckBox)
        {
            // Passing true turns check boxes on. Passing false only reassigns the icon list and
            // leaves CheckBoxes unchanged.
            if (HasCheckBox)
                this.DoorsTree.CheckBoxes = true;
            else
                DoorsTree.ImageList = this.ilIcons;
        }//TreeHasCheckBoxes


        /// <summary>
        /// Unchecks all checked doors in the treeview
        /// </summary>
        public void UnCheckAll()
        {
            // Setting the root in code raises check events with Action Unknown, so AfterCheck does
            // not cascade. CheckAllSubnodes is therefore called explicitly, and each node it
            // changes still triggers a count notification.
            this.DoorsTree.Nodes[0].Checked=false;
            CheckAllSubnodes(this.DoorsTree.Nodes[0]);
        }//TreeUnCheckAll


        #region CONTROL EVENT HANDLERS
        ////////////  TreeEventSelectionChanged ///////////
        private void DoorsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Does nothing before LoadComplete. It then sends the selection notice and the door
            // text, restores the colours of the previously highlighted node, and highlights the
            // new one. Index and null-reference errors are logged and shown to the user instead of
            // being thrown.
            try
            {
                if (LoadComplete)
                {
                    if (SelectionNotification != null)
                        SelectionNotification();
                    if (m_SelectionChanged != null)
                        m_SelectionChanged(SelectedDoorID < 0 ? string.Empty : e.Node.Text);
                    if (m_CurrentNode != null)
                    {
                        m_CurrentNode.BackColor = this.BackColor;
                        m_CurrentNode.ForeColor = System.Drawing.SystemColors.WindowText;
                    }
                    e.Node.BackColor = System.Drawing.SystemColors.InactiveBorder;
                    e.Node.ForeColor = System.Drawing.SystemColors.WindowText;
                    m_CurrentNode = e.Node;
                }
            }
            catch (IndexOutOfRangeException err)
            {
                LogMessages lm = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                lm.LogError(err.Message);
                MessageBox.Show("Error loading selected item (See Event Viewer for details)", GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (NullReferenceException err)
            {
                LogMessages lm = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                lm.LogError(err.Message);
                MessageBox.Show("Null Reference Error detected while loading door info (See Event Viewer for details)", GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }//TreeEventSelectionChanged


        // CONTROL EVENT HANDLER
		private void DoorsTree_MouseDown(object sender, MouseEventArgs e)
		{
			//Disable double click expansion of the door sites
			this.m_CancelExpand = (e.Clicks>1);
		}

		//////// CONTROL EVENT HANDLER
		private void DoorsTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Cancels only the expansion that directly follows a multi-click, then clears the flag
			// so later expansions work.
			e.Cancel = this.m_CancelExpand;
			this.m_CancelExpand = false;
		}
		
		////////// CONTROL EVENT HANDLER
		private void DoorsTree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			// This handler applies the same one-shot suppression to collapsing.
			e.Cancel = m_CancelExpand;
			m_CancelExpand = false;
		}

		//////// CONTROL EVENT HANDLER
        private void DoorsTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only user actions by mouse or keyboard cascade to child nodes. The checks
            // CheckAllSubnodes makes come in with Action Unknown, which stops the cascade from
            // re-entering. The count is reported after every change, including each cascaded
            // child.
            if (e.Action != TreeViewAction.Unknown)
            {
            if (e.Node.Nodes.Count > 0)
                this.CheckAllSubnodes(e.Node);
            }
            if (NotifyCheckedDoorCountProc != null)
                NotifyCheckedDoorCountProc(CheckedDoorCount);
        }

        /// <summary>
        /// checks all the nodes below the selected one in the tree
        /// </summary>
		private void CheckAllSubnodes(TreeNode Tn)
        {
            // Copies the parent's checked state to every descendant, depth first.
            foreach (TreeNode Tn1 in Tn.Nodes)
            {
                Tn1.Checked = Tn.Checked;
                if(Tn1.Nodes.Count>0)
                    CheckAllSubnodes(Tn1);
            }
        }

        /// <summary>
        /// Property - Returns the number of checked doors in the tree
        /// </summary>
        public int CheckedDoorCount
        {
            get
            {
                // Walks three levels, namely top-level nodes, their children and their
                // grandchildren, and counts checked nodes tagged Door at any of these levels.
                // Example: a root with two sites of three doors each, four of them checked, gives
                // 4. Every node on these levels must carry a NodeTag.
                int total = 0;
                NodeTag NodeData;

                foreach (TreeNode subSite in this.DoorsTree.Nodes)
                       
                {
                    NodeData =(NodeTag)subSite.Tag;
                    if (NodeData.NodeType == NodeTypes.Door)
                        if (subSite.Checked)
                            total++;
                    foreach (TreeNode doorSite in subSite.Nodes)
                    {
                        NodeData = (NodeTag)doorSite.Tag;
                        if (NodeData.NodeType == NodeTypes.Door)
                        {
                            if (doorSite.Checked)
                                total++;
                        }
                        foreach (TreeNode door in doorSite.Nodes)
                        {
                            NodeData = (NodeTag)door.Tag;
                            if (NodeData.NodeType == NodeTypes.Door)
                            {
                                if (door.Checked)
                                    total++;
                            }
                        }
                    }

                }
                return total;

            }
        }

        /// <summary>
        /// Returns the list of Selected Door Ids from the door tree.  Used to get list of door info
        /// to read (program). Doors are selected from the tree.
        /// </summary>
        public List<DoorIDInfo> GetCheckedDoorIDs()
        {
            // If the first top-level node is the root, the search starts at its children.
            // Otherwise the top-level nodes are taken as sites. Only the direct children of each
            // site are read. A negative door ID throws OverflowException in the unsigned
            // conversion.
            List<DoorIDInfo> retList = new List<DoorIDInfo>();

            TreeNodeCollection toSearch = this.DoorsTree.Nodes;
            if (toSearch.Count > 0)
            {
                if (((NodeTag)DoorsTree.Nodes[0].Tag).NodeType == NodeTypes.Root)
                    toSearch = toSearch[0].Nodes;
            }

            for (int i = 0; i < toSearch.Count; i++)
            {
                TreeNode subSite = toSearch[i];
                for (int j = 0; j < subSite.Nodes.Count; j++)
                {
                    TreeNode door = subSite.Nodes[j];
                    if (door.Checked)
                    {
                        DoorIDInfo doorInfo;
                        doorInfo = new DoorIDInfo();
                        NodeTag doorData = (NodeTag)subSite.Nodes[j].Tag;
                        doorInfo.DoorID = Convert.ToUInt32(doorData.ID);
                        doorInfo.SiteName = subSite.Text;
                        doorInfo.DoorName = door.Text;
                        doorInfo.LockFamily = doorData.LockFamily;
                        retList.Add(doorInfo);
                    }
                }
            }
            return retList;
        }//TreeSelectedDoorIDs

        /// <summary>
        /// Deletes all the checked doors in the tree control
        /// </summary>
        public void DeleteAllCheckedDoorNodes()
        {
            // Runs backwards so that removing a node does not shift indexes still to be visited.
            // It works only on top-level nodes and their direct children. In the root layout, that
            // removes checked site nodes together with their doors, then removes the root once it
            // has no children left.
            for (int i = this.DoorsTree.Nodes.Count - 1; i >= 0; i--)
            {
                TreeNode Site = this.DoorsTree.Nodes[i];
                for (int j = Site.Nodes.Count - 1; j >= 0; j--)
                {
                    TreeNode door = Site.Nodes[j];
                    if (door.Checked) door.Remove();
                }
                if (Site.Nodes.Count == 0) Site.Remove();
            }
        }//TreeHandelerSelectedDeleteAllCheckedNodes



        /// <summary>
        /// Returns the list of Selected Door Ids from the door tree.  Used to get list of door info
        /// to read (program). Doors are selected from the tree.
        /// </summary>
        public string CheckedDoorIDs(ref string SelectedDoorNameList)
        {
            // Builds matching comma-separated lists of IDs and names in tree order, for example
            // "12,15" and "Front,Back". Both are empty when nothing is checked. Nodes[0] must
            // exist.
            string retValue = "";
            SelectedDoorNameList = "";

            foreach (TreeNode subSite in this.DoorsTree.Nodes[0].Nodes)
            {
                foreach (TreeNode door in subSite.Nodes)
                {

                    if (door.Checked)
                    {
                        if (retValue == "")
                        {

                            retValue = ((NodeTag)door.Tag).ID.ToString();
                            SelectedDoorNameList = door.Text;
                        }
                        else
                        {
                            retValue = retValue + "," + ((NodeTag)door.Tag).ID.ToString();
                            SelectedDoorNameList = SelectedDoorNameList + "," + door.Text;
                        }

                    }
                }
             }
             return retValue;
        }//TreeSelectedDoorIDs

        /// <summary>
        /// Sets the selectedDoorInfo download flag
        /// </summary>
        public void SetAsDownLoaded(string strDoorID)
        {

            // Children of top-level nodes that are tagged Door are matched directly, and other
            // children are searched one level deeper. Each break leaves only the innermost loop,
            // so the search continues into later sites. strDoorID is parsed on every comparison,
            // and non-numeric text throws FormatException.
            foreach (TreeNode subSite in this.DoorsTree.Nodes)
            {
                foreach (TreeNode door in subSite.Nodes)
                {
                    NodeTag nt = (NodeTag)door.Tag;
                    if (nt.NodeType == NodeTypes.Door)
                    {
                        if (nt.ID == Convert.ToInt32(strDoorID))
                        {
                            door.ImageIndex = Convert.ToInt32(TreeImages.DoorOK);
                            door.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorOK);
                            break;
                        }
                    }
                    else
                    {
                        foreach (TreeNode subdoor in door.Nodes)
                        {
                            //Range selected sites node - subsite nodes search
                            nt = (NodeTag)subdoor.Tag;
                            if (nt.NodeType == NodeTypes.Door && nt.ID == Convert.ToInt32(strDoorID))
                            {
                                subdoor.ImageIndex = Convert.ToInt32(TreeImages.DoorOK);
                                subdoor.SelectedImageIndex = Convert.ToInt32(TreeImages.DoorOK);
                                break;//Leave the for loop
                            }

                        }

                    }
                }
            }
        }//TreeSetAsDownLoaded

        /// <summary>
        /// Sets the audit uploaded icon on the named door of the named site
        /// </summary>
        public void SetAsUploaded(string SiteName, string DoorName)
        {
            // Compares only top-level node text, with exact and case-sensitive matching. A door
            // that shows the no-audit icon is left unchanged.
            foreach (TreeNode subSite in this.DoorsTree.Nodes)
            {
                if (subSite.Text == SiteName)
                {
                    foreach (TreeNode door in subSite.Nodes)
                    {
                        if (door.Text == DoorName)
                        {
                            if (door.ImageIndex == Convert.ToInt32(TreeImages.AuditNoAudit))
                                break;
                            door.ImageIndex = Convert.ToInt32(TreeImages.AuditUploaded);//Icon image
                            door.SelectedImageIndex = Convert.ToInt32(TreeImages.AuditUploaded);//Icon image
                            break;
                        }
                    }
                }
            }
        }//TreeSetAsUploaded

        /// <summary>
        /// Sets the door tree to display using images instead of check boxes
        /// </summary>
        public void SetTreeWithImages()
        {
            // Assigns the icon list to the tree, in the same way as HasCheckBoxes(false).
            DoorsTree.ImageList = this.ilIcons;
        }//TreeSetDoorIconSearchMode


        /// <summary>
        /// Property - determines the depth of the selected door in the tree (number of branch levels)
        /// </summary>
        public int SelectedDepth
        {
            get
            {
                // Returns -1 when nothing is selected, otherwise the count of ancestors. In the
                // root layout that is 0 for the root, 1 for a site and 2 for a door.
                int Depth = -1;
                TreeNode Node = this.DoorsTree.SelectedNode;
                if (Node != null)
                {
                    Depth = 0;
                    while (Node.Parent != null)
                    {
                        Node = Node.Parent;
                        Depth++;
                    }
                }
                return Depth;
            }
        }

        /// <summary>
        /// Property - Returns the lock type of the selected door in the tree
        /// </summary>
        public EPLEXLockFamilies SelectedLockType
        {
            get
            {
                // Returns Unknown unless a door node is selected. Any exception, such as a Tag
                // that is not a NodeTag, is swallowed and also gives Unknown.
                EPLEXLockFamilies lockType = EPLEXLockFamilies.Unknown;
                try
                {
                    if (this.DoorsTree.SelectedNode != null && this.DoorsTree.SelectedNode.Tag != null)
                    {
                        NodeTag theTag = (NodeTag)this.DoorsTree.SelectedNode.Tag;
                        if (theTag.NodeType == NodeTypes.Door)
                            lockType = theTag.LockFamily;
                    }
                }
                catch
                {
                    //do nothing
                }
                return lockType;
            }
        }//SelectedType

        /// <summary>
        /// Property - Returns the name of the selected door in the tree
        /// </summary>
        public string SelectedDoorName
        {
            get
            {
                // Returns an empty string unless the selected node is tagged Door.
                string name = string.Empty;

                if (this.DoorsTree.SelectedNode != null && this.DoorsTree.SelectedNode.Tag != null)
                {
                    if (((NodeTag)this.DoorsTree.SelectedNode.Tag).NodeType == NodeTypes.Door)
                        name = Convert.ToString(this.DoorsTree.SelectedNode.Text);
                }
                return name;
            }
        }//SelectedName

        /// <summary>
        /// Property - Returns the group name of the selected door in the tree
        /// </summary>
        public string SelectedDoorGroupName
        {
            get
            {
                // For a door, returns its parent's text when the parent is a site. For a site,
                // returns its own text. For the root, returns an empty string.
                string name = string.Empty;

                if (this.DoorsTree.SelectedNode != null)
                {
                    NodeTag nt = (NodeTag)this.DoorsTree.SelectedNode.Tag; ;
                    if (nt.NodeType == NodeTypes.Door)
                    {
                        nt = (NodeTag)this.DoorsTree.SelectedNode.Parent.Tag;
                        if (nt.NodeType == NodeTypes.Site)
                            name = Convert.ToString(this.DoorsTree.SelectedNode.Parent.Text);
                    }
                    else if (nt.NodeType == NodeTypes.Site)
                        name = Convert.ToString(this.DoorsTree.SelectedNode.Text);
                }
                return name;
            }
        }//SelectedGroupNAme

        /// <summary>
        /// Property - Sets the background color of the tree control.
        /// </summary>
        public Color BackGroundColor
        {
            // Both colours are set so that AfterSelect, which restores the previous node to
            // this.BackColor, matches the tree background.
            set
            {
                this.DoorsTree.BackColor = value;
                this.BackColor = value;
            }

        }//BackgroundColor


        /////////////  TreeEventDoubleClick ///////////
        private void DoorsTree_DoubleClick(object sender, EventArgs e)
        {
            // Double click and the Enter key share this callback, so hosts handle both the same
            // way.
            if (this.DoubleClickNotification != null)
                this.DoubleClickNotification();
        }//TreeEventDoubleClick

        private void UCDoorsTree_Load(object sender, EventArgs e)
        {
            // Load only subscribes to Application.Idle. LoadComplete becomes true once the message
            // queue first empties after loading.
            Application.Idle += new EventHandler(this.OnLoaded);
        }//TreeEventLoad

        private void OnLoaded(object sender, EventArgs args)
        {
            // Unsubscribing first makes this run once. A new delegate with the same target and
            // method compares equal, so the removal matches.
            Application.Idle -= new EventHandler(this.OnLoaded);
            this.LoadComplete = true;
        }//TreeOnLoad

        ////////// TreeEventEnter //////////
        private void UCDoorsTree_Enter(object sender, EventArgs e)
        {
            // The 3D border shows when the control has focus, and Leave removes it again.
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Refresh();
        }


        ///////// TreeEventLeave  ////////
        private void UCDoorsTree_Leave(object sender, EventArgs e)
        {
            this.BorderStyle = BorderStyle.None;
            this.Refresh();
        }

        /////////// TreeEventKeyPress //////////
        private void DoorsTree_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The Enter key (carriage return, 13) acts as a double click. Other keys go to
            // KeyPressNotification if one is set.
            if (e.KeyChar == 0x0d)
            {
                if (this.DoubleClickNotification != null)
                    this.DoubleClickNotification();
            }
            else if (this.KeyPressNotification != null)
                this.KeyPressNotification(e);
        }

        private void DoorsTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Only user actions are limited, and unchecking is always allowed. The root is refused
            // when the last populated list had more than MaxChecks doors. A site is refused when
            // its unchecked children plus the current checked count would exceed MaxChecks: with
            // 95 checked and a site of 8 doors, 2 of them checked, 6 + 95 = 101, so it is refused.
            // A door is refused once 100 are already checked.
            if (e.Action == TreeViewAction.Unknown)
                return;	// This is a move or other action we don't really care about

            int cCurrentChecks = this.CheckedDoorCount;
            if (!e.Node.Checked)
            {
                NodeTypes nt = ((NodeTag)e.Node.Tag).NodeType;
                switch (nt)
                {
                    case NodeTypes.Root:
                        {
                            if (m_TotalDoorCount > MaxChecks)
                                e.Cancel = true;

                            break;
                        }
                    case NodeTypes.Site:
                        {
                            int cCheckedNodes = 0;
                            foreach (TreeNode tn in e.Node.Nodes)
                                if (tn.Checked)
                                    ++cCheckedNodes;

                            int cUncheckedToCheck = e.Node.Nodes.Count - cCheckedNodes;
                            if (cUncheckedToCheck + cCurrentChecks > MaxChecks)
                                e.Cancel = true;

                            break;
                        }
                    case NodeTypes.Door:
                        {
                            if (cCurrentChecks >= MaxChecks)
                                e.Cancel = true;

                            break;
                        }
                }

                // The canceled-check callback runs only when one of the limits above refused the
                // check.
                if (e.Cancel && this.NotifyCheckCanceledProc != null)
                    this.NotifyCheckCanceledProc();
            }
        }
        #endregion

        #region DOOR TREE OPERATIONS

        /// <summary>
        /// Acts on the last highlighted node and returns false, after logging, when there is none.
        /// The root clears every site. A site is removed together with its doors. A door is
        /// removed, or its whole site is removed when it is that site's only door, so no empty site
        /// is left. Any exception is logged and gives false.
        /// </summary>
        public bool removeSelectedNode()
        {
            try
            {
                if (m_CurrentNode == null)
                {
                    LogMessages lm = new LogMessages(PLayer.Properties.Resources.StrAppHeader,
                                                        PLayer.Properties.Resources.StrAppHeader);
                    lm.LogError("UCDoorsTree.removeSelectedNode attempted to remove a NULL TreeNode");
                    return false;
                }

                NodeTag tag = (NodeTag)(m_CurrentNode.Tag);
                NodeTypes type = tag.NodeType;

                switch (type)
                {
                    case NodeTypes.Root:
                        {
                            // Remove ALL sites and doors!
                            this.DoorsTree.Nodes[0].Nodes.Clear();

                            break;
                        }
                    case NodeTypes.Site:
                        {
                            m_CurrentNode.Remove();
                            break;
                        }
                    case NodeTypes.Door:
                        {
                            TreeNode parent = m_CurrentNode.Parent;
                            bool only = (parent.Nodes.Count == 1);
                            if (only)
                                parent.Remove();
                            else
                                m_CurrentNode.Remove();

                            break;
                        }
                }
            }
            catch (Exception e)
            {
                LogMessages lm = new LogMessages(PLayer.Properties.Resources.StrAppHeader,
                                                        PLayer.Properties.Resources.StrAppHeader);
                lm.LogError(e);
                return false;
            }
            return true;
        }


        #endregion
    }
}
