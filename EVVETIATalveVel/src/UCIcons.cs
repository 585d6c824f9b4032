/*
 * Shows a legend of lock status icons. The constructor stores the requested image indexes,
 * InitializeComponent places a tree view inside a titled group box, and the Load handler fills the
 * tree. Load borrows the image list of a newly built enterprise door tree. It then adds one node
 * per stored index, taking the node's text from a table whose positions match that image list. The
 * same KeyPress handler is wired to the control, the group box and the tree, so Escape closes the
 * legend wherever focus is.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVVETIA.GEN.Tools;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.PLayer.FormsUIComponents;

using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel.PLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// User control that lists the lock status icons the caller passes in, each next to its text,
    /// as a legend.
    /// </summary>
    public class UCIcons : UCTalveVelBase
    {
        private System.ComponentModel.IContainer components;
        private Grouper gprIconList;     
        private SymelorTreeView tvIcons;
        /// <summary>
        /// Nodes follow this array's order and repeat any duplicates; for example {0, 3} lists
        /// "Requires Programming" and then "Door Group".
        /// </summary>
        private int[] m_ApplicableImages;       

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tvIcons = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTreeView();
            this.gprIconList = new EVVETIA.GEN.PLayer.FormsUIComponents.Grouper();
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).BeginInit();
            this.gprIconList.SuspendLayout();
            this.SuspendLayout();
            // 
            // picbUCIcon
            // 
            this.picbUCIcon.Image = global::EVVETIA.TalveVel.PLayer.Properties.Resources.Help_icon;
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 2;
            // 
            // tvIcons
            // 
            this.tvIcons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvIcons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.tvIcons.Location = new System.Drawing.Point(23, 38);
            this.tvIcons.Name = "tvIcons";
            this.tvIcons.Size = new System.Drawing.Size(482, 196);
            this.tvIcons.TabIndex = 0;
            this.tvIcons.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCIcons_KeyPress);
            // 
            // gprIconList
            // 
            this.gprIconList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gprIconList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(199)))), ((int)(((byte)(236)))));
            this.gprIconList.BackgroundGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.gprIconList.BackgroundGradientMode = EVVETIA.GEN.PLayer.FormsUIComponents.Grouper.GroupBoxGradientMode.Vertical;
            this.gprIconList.BorderColor = System.Drawing.Color.DarkGray;
            this.gprIconList.BorderThickness = 1F;
            this.gprIconList.Controls.Add(this.tvIcons);
            this.gprIconList.CustomGroupBoxColor = System.Drawing.Color.White;
            this.gprIconList.GroupImage = null;
            this.gprIconList.GroupTitle = "Icon Descriptions";
            this.gprIconList.Location = new System.Drawing.Point(33, 66);
            this.gprIconList.Name = "gprIconList";
            this.gprIconList.Padding = new System.Windows.Forms.Padding(20);
            this.gprIconList.PaintGroupBox = false;
            this.gprIconList.RoundCorners = 10;
            this.gprIconList.ShadowColor = System.Drawing.Color.DarkGray;
            this.gprIconList.ShadowControl = false;
            this.gprIconList.ShadowThickness = 3;
            this.gprIconList.Size = new System.Drawing.Size(528, 257);
            this.gprIconList.TabIndex = 1;
            this.gprIconList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCIcons_KeyPress);
            // 
            // UCIcons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.gprIconList);
            this.Name = "UCIcons";
            this.Load += new System.EventHandler(this.UCIcons_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCIcons_KeyPress);
            this.Controls.SetChildIndex(this.gprIconList, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.lblUCTitle, 0);
            this.Controls.SetChildIndex(this.picbUCIcon, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).EndInit();
            this.gprIconList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// ApplicableImages holds indexes into both the icon image list and the text table built at
        /// load time.
        /// </summary>
        public UCIcons(int[] ApplicableImages)
        {
            this.InitializeComponent();           

            // The array is not checked here. A null array first fails in the Load loop with a
            // NullReferenceException, which that handler's catch does not take.
            m_ApplicableImages = ApplicableImages;           

            // These colours replace the ones set in InitializeComponent, so they must run after
            // it.
            BackColor = GlobalValues.DefaultBackColor;           
            tvIcons.BackColor = GlobalValues.DefaultBackColor;
        }


        private void UCIcons_Load(object sender, EventArgs e)
        {
            // Position in this array is the image index, so entries must stay in the same order as
            // the image list; two positions share "No Action Required".
            string[] ImageText = { "Requires Programming", "No Action Required", "No Config Data in M-Unit", 
                "Door Group", "Requires audit upload", "No Action Required", "No Audit in M-Unit" };
            TreeNode MyLockNode;
            UCDoorsTree TempTree;
            
            lblUCTitle.Text = "Legend of Icons";

            try
            {
                // A door tree is created only to borrow its image list, so the legend shows the
                // same icons the tree does.
                TempTree = new UCDoorsTree_Enterprise();
                TempTree.SetTreeWithImages();

                tvIcons.ImageList = TempTree.ilIcons;
                tvIcons.Nodes.Clear();

                MyLockNode = null;
                // An index outside the text table throws IndexOutOfRangeException, which the catch
                // below reports; nodes added before it stay in the tree.
                foreach (int i in m_ApplicableImages)
                {
                    MyLockNode = new TreeNode();
                    MyLockNode.Text = ImageText[i];
                    MyLockNode.ImageIndex = i;
                    MyLockNode.SelectedImageIndex = i;
                    tvIcons.Nodes.Add(MyLockNode);
                }
                btnClose.BringToFront();
                // Focus goes to the tree so that an Escape press reaches the KeyPress handler
                // straight away.
                ActiveControl = tvIcons;
                tvIcons.Focus();
            }
            catch (IndexOutOfRangeException)
            {
                MessageBox.Show("Invalid index in UCIcons_Load", GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
         }

   
        private void UCIcons_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape, which closes the control.
            if ((int)e.KeyChar == 27)
            {
                CloseUC.Invoke();
            }
        }
    }
}
