/*
 * Fills and reads the doors tree for Standard locks. PopulateWithAudits rebuilds the tree from the
 * encrypted audit files in the data folder: one door node per readable file under a single Site
 * root, each tagged with its lock ID and the file's key. The properties decode the selected node's
 * NodeTag, and DoorConfigExists checks for a stored configuration file. Reading reuses
 * GlobalValues.CurrentDoorAuditSet_Standard, so after a fill that set holds the last file read.
 */
using System;
using System.Windows.Forms;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.Tools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
	internal class UCDoorsTree_Standard : UCDoorsTree
	{		
		public override void PopulateWithAudits()
		{
			PopulateWithAudits( false );
		}

		public override void PopulateWithAudits(bool includeSentAudits)
		{
			// Clears first, so repeated fills do not duplicate nodes.
			DoorsTree.Nodes.Clear();
			System.Windows.Forms.TreeNode TreeRoot = new System.Windows.Forms.TreeNode("Site");
			UCDoorsTree.NodeTag TreeRootTag;
			// The root is tagged Root with ID 0, so SelectedDoorID gives -1 for it.
			TreeRootTag.NodeType = UCDoorsTree.NodeTypes.Root;
			TreeRootTag.ID = 0;
			TreeRootTag.AssociatedFileName = System.String.Empty;
			TreeRootTag.LockFamily = EPLEXLockFamilies.Unknown;
			TreeRoot.Tag = TreeRootTag;
			TreeRoot.ImageIndex = Convert.ToInt32(TreeImages.DoorGroup);
			DoorsTree.Nodes.Add( TreeRoot );
			string strDataPath = GlobalValues.DataPath ;

			if (System.IO.Directory.Exists(strDataPath))
			{
				// Matches the prefix, an underscore and twelve characters, then .Enc.
				String[] AuditNames = System.IO.Directory.GetFiles(strDataPath, "MUSaveDoorsAuditsResponse_????????????.Enc" );
				int LockID = 0 ;

				// obtain the audit information from the door files
				foreach ( string filename in AuditNames )
				{
					DBStore_Standard MUdb = new DBStore_Standard( ConduitRemoting.MUSaveDoorsAuditsResponse );
					// The last 17 characters are the underscore, the twelve-character key and
					// .Enc. Taking 13 from there keeps the underscore and the key and drops .Enc,
					// so a name ending _ABCDEFGHIJKL.Enc gives _ABCDEFGHIJKL.
					MUdb.DBName = filename.Substring( filename.Length - 17 , 13);

					// A new set for each file keeps the previous file's rows out of this one.
					EVVETIA.TalveVel.BLayer.GlobalValues.CurrentDoorAuditSet_Standard = new
						EVVETIA.TalveVel.BLayer.DoorAuditInfoSet_Standard();
					MUdb.DBTable =  EVVETIA.TalveVel.BLayer.GlobalValues.CurrentDoorAuditSet_Standard.Tables[0] ;
                    	
					MUdb.Read() ;
					// An empty or unreadable file leaves no rows and is passed over, so the remaining
					// audits are still listed.
					if ( EVVETIA.TalveVel.BLayer.GlobalValues.CurrentDoorAuditSet_Standard._Table.Rows.Count == 0 )
					{
						continue;
					}
					// Only the first row's LOCKID is read; it gives both the node's text and its
					// ID.
					string DoorName = Convert.ToString( EVVETIA.TalveVel.BLayer.GlobalValues.CurrentDoorAuditSet_Standard._Table.Rows[0]["LOCKID"] );

					System.Windows.Forms.TreeNode newDoorNode = new System.Windows.Forms.TreeNode(DoorName);
					// The selected image is the same, so the icon does not change on selection.
					newDoorNode.ImageIndex = Convert.ToInt32(TreeImages.AuditNeedsUpload);
					newDoorNode.SelectedImageIndex = Convert.ToInt32(TreeImages.AuditNeedsUpload);
					LockID = Convert.ToInt32( EVVETIA.TalveVel.BLayer.GlobalValues.CurrentDoorAuditSet_Standard._Table.Rows[0]["LOCKID"] );
					UCDoorsTree.NodeTag newDoorNodeTag2;
					newDoorNodeTag2.NodeType = NodeTypes.Door;
					newDoorNodeTag2.ID = LockID;
					newDoorNodeTag2.AssociatedFileName = MUdb.DBName ;
					newDoorNodeTag2.LockFamily = EPLEXLockFamilies.Unknown;
					newDoorNode.Tag = newDoorNodeTag2;
					TreeRoot.Nodes.Add( newDoorNode );

				}
			}
			else
			{
				// Shown only when the folder is missing; an existing folder with no audit files
				// leaves just the root, with no message.
				MessageBox.Show(  "No audits available" , GlobalValues.AppHeader ,
					MessageBoxButtons.OK , MessageBoxIcon.Information , MessageBoxDefaultButton.Button1 );
			}
		}

		protected override bool DoorConfigExists( int DoorID )
		{
			bool DoesConfigExist = false;
			// Negative IDs report false without touching any file. Otherwise the name is CFG plus
			// the ID, so door 42 gives CFG42.
			if (DoorID >= 0)
			{
				DBStore_Standard dt = new DBStore_Standard( ConduitRemoting.MUGetDoorInfoResponse );
				// The store needs a table, so an absent set is made first.
				if ( GlobalValues.CurrentDoorConfigSet_Standard == null )
				{
					GlobalValues.CurrentDoorConfigSet_Standard = new DoorConfigSet_Standard();	
				}
				dt.DBTable = GlobalValues.CurrentDoorConfigSet_Standard.Tables[0];
				dt.DBName = MUTablePrefixes.CFG.ToString() + DoorID.ToString();			
				DoesConfigExist = dt.FileExist();
			}
			return DoesConfigExist;
		}

		public String SelectedDoorAssociatedFileName
		{
			get 
			{ 
				if ( DoorsTree.SelectedNode == null )
				{
					return System.String.Empty;
				}
				UCDoorsTree.NodeTag tag = (UCDoorsTree.NodeTag) DoorsTree.SelectedNode.Tag;
				return tag.AssociatedFileName ;
			}
		}

		public NodeTypes SelectedItemType
		{
			get
			{
				if ( DoorsTree.SelectedNode == null )
				{
					return UCDoorsTree.NodeTypes.Unknown;
				}
				// A Tag of another type leaves this default tag with NodeType Unknown instead of
				// throwing.
				UCDoorsTree.NodeTag tag = new UCDoorsTree.NodeTag();
				try
				{
					tag = (UCDoorsTree.NodeTag) DoorsTree.SelectedNode.Tag;
				}
				catch ( System.InvalidCastException )
				{
					tag.NodeType = UCDoorsTree.NodeTypes.Unknown;
				}

				return tag.NodeType ;
			}
		}

		public override int SelectedDoorID
		{
			get
			{
				// With nothing selected, reading the Tag throws NullReferenceException, which the
				// general catch logs, so -1 comes back then too.
				int selectedDoorID = -1;
				try
				{
					UCDoorsTree.NodeTag tag = (UCDoorsTree.NodeTag) DoorsTree.SelectedNode.Tag;
					if (tag.NodeType == UCDoorsTree.NodeTypes.Door)
					{
						selectedDoorID = tag.ID;
					}
					else
					{
						selectedDoorID = -1;
					}
				}
				catch (System.InvalidCastException )
				{
				}
				catch (System.Exception excep)
				{
                    LogMessages log = new LogMessages( "E-Plex PCMU" , "E-Plex PCMU" );
                    log.LogError( excep ) ;
                }
				return selectedDoorID;
			}
		}
	}
}
