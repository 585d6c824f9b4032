/*
 * Abstract base control for choosing lock overwrite options. It keeps flags for ID, function and
 * send-all-users, which the shared load step copies into check boxes. Changes to the check boxes
 * it wires mark the control dirty, so Cancel or Esc asks before discarding. Derived classes supply
 * the Load handler, the OK handler and SaveAndClose. The designer wires the abstract Load handler,
 * while the common setup is in UCSetOverwriteCriteria_Load_Common for that handler to call.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.TalveVel.PLayer;
using EVVETIA.TalveVel;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    public abstract class UCSetOverwriteCriteria : UCTalveVelBase
    {
        private System.ComponentModel.IContainer components;
        protected Label lblInstruction;
        protected CheckBox chbOverrideID;
        protected CheckBox chbOverwriteModel;
        protected CheckBox chbOverwriteFunction;
        protected Button btnOK;
        protected Button btnMyClose;
        protected EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox kpbOverwrite;


        private LockFunctions m_SelectedLockFunction;
        private bool m_OverwriteID;
        private bool m_OverwriteFunction;
        private bool m_SendAllUsers;

        /// <summary>
        /// Callback field carrying four flags, including an OverwriteModel value that this class
        /// keeps no field for.
        /// </summary>
        public UCSetOverwriteCriteria.NewCriteriaNotification SendNewCriteriaToParent;

        /// <summary>
        /// Set by check box changes; cleared by the constructor and by the common load step.
        /// </summary>
        protected bool m_Dirty;

        protected CheckBox cbSendAllUsers;

        protected abstract void UCSetOverwriteCriteria_Load(object sender, EventArgs e);
        protected abstract void btnOK_Click(object sender, EventArgs e);
        protected abstract void SaveAndClose();

        /// <summary>
        /// InitializeComponent runs first so the controls exist before any state is set.
        /// </summary>
        public UCSetOverwriteCriteria()
            : base()
        {
            InitializeComponent();

            SelectedLockFunction = LockFunctions.Unknown;
            m_OverwriteID = false;
            m_OverwriteFunction = false;
            m_Dirty = false;
        }

        /// <summary>
        /// The Cancel button takes the hidden base close button's size and place. Setting Checked
        /// raises CheckStateChanged, which marks the control dirty, so m_Dirty is reset only after
        /// the flags are copied in. The flags must be set before this runs.
        /// </summary>
        protected void UCSetOverwriteCriteria_Load_Common()
        {
            kpbOverwrite.SetTransparency();
            btnClose.Hide();        // shouldn't be visible but to give some space between buttons in case it needs to be displayed properly
            btnMyClose.Size = btnClose.Size;
            btnMyClose.Location = btnClose.Location;
            lblUCTitle.Text = "Lock Overwrite Criteria";
            // The label width follows the control width; for example, a width of 600 gives a 500
            // by 50 label.
            lblInstruction.Size = new Size(this.Width - 100, 50);
            lblInstruction.Text = "Select the features from the list below that you wish to be able to overwrite";

            chbOverrideID.Checked = m_OverwriteID;
            chbOverwriteFunction.Checked = m_OverwriteFunction;
            cbSendAllUsers.Checked = m_SendAllUsers;
            m_Dirty = false;
            btnOK.Select();
        }
        #region Properties
        public LockFunctions SelectedLockFunction
        {
            get { return m_SelectedLockFunction; }
            set { m_SelectedLockFunction = value; }
        }
        public bool OverwriteID
        {
            get { return m_OverwriteID; }
            set { m_OverwriteID = value; }
        }

        public bool SendAllUsers
        {
            get { return m_SendAllUsers; }
            set { m_SendAllUsers = value; }
        }
        public bool OverwriteFunction
        {
            get { return m_OverwriteFunction; }
            set { m_OverwriteFunction = value; }
        }
        #endregion

        protected void chb_CheckStateChanged(object sender, EventArgs e)
        {
            m_Dirty = true;
        }

        /// <summary>
        /// bCloseNow true means the user declined to discard changes, so the control stays open. If
        /// nothing is dirty, or the user confirms with OK, it closes.
        /// </summary>
        private void btnMyClose_Click(object sender, EventArgs e)
        {
            // If Cancel button pressed, display warning if data may have been changed
            bool bCloseNow = false;
            if (m_Dirty)
            {
                if (MessageBox.Show("Data not saved. Exit and lose changes?", GlobalValues.AppHeader, MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                {
                    bCloseNow = true;
                }
            }
            // unless the user chooses to lose changes, or the user has not altered anything - exit the UC
            if (bCloseNow == false)
            {
                this.CloseUC();
            }
        }

        /// <summary>
        /// Enter (13) and Esc (27) call the handlers with null sender and args, so btnOK_Click
        /// overrides must not rely on them.
        /// </summary>
        protected void UCSetOverwriteCriteria_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)  // enter key
            {
                btnOK_Click(null, null);
            }
            else if (e.KeyChar == (char)27) // Esc key
            {
                btnMyClose_Click(null, null);
            }
        }

        private void btnMyClose_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27) // Esc key
            {
                btnMyClose_Click(null, null);
            }
        }



        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// picbUCIcon, lblUCTitle and btnClose come from the base control. Each SetChildIndex(…, 0)
        /// call moves a control to the front, so the last one called ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInstruction = new System.Windows.Forms.Label();
            this.chbOverrideID = new System.Windows.Forms.CheckBox();
            this.chbOverwriteModel = new System.Windows.Forms.CheckBox();
            this.chbOverwriteFunction = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnMyClose = new System.Windows.Forms.Button();
            this.kpbOverwrite = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
            this.cbSendAllUsers = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpbOverwrite)).BeginInit();
            this.SuspendLayout();
            // 
            // picbUCIcon
            // 
            this.picbUCIcon.Image = global::EVVETIA.TalveVel.PLayer.Properties.Resources.Program_icon;
            // 
            // lblInstruction
            // 
            this.lblInstruction.BackColor = System.Drawing.Color.Transparent;
            this.lblInstruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstruction.Location = new System.Drawing.Point(66, 90);
            this.lblInstruction.MaximumSize = new System.Drawing.Size(400, 200);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(90, 25);
            this.lblInstruction.TabIndex = 8;
            this.lblInstruction.Tag = "InfoLabel";
            this.lblInstruction.Text = "Instruction";
            // 
            // chbOverrideID
            // 
            this.chbOverrideID.AutoSize = true;
            this.chbOverrideID.BackColor = System.Drawing.Color.Transparent;
            this.chbOverrideID.Location = new System.Drawing.Point(49, 142);
            this.chbOverrideID.Name = "chbOverrideID";
            this.chbOverrideID.Size = new System.Drawing.Size(112, 17);
            this.chbOverrideID.TabIndex = 9;
            this.chbOverrideID.Text = "Overwrite Lock &ID";
            this.chbOverrideID.UseVisualStyleBackColor = false;
            this.chbOverrideID.CheckStateChanged += new System.EventHandler(this.chb_CheckStateChanged);
            this.chbOverrideID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCSetOverwriteCriteria_KeyPress);
            // 
            // chbOverwriteModel
            // 
            this.chbOverwriteModel.AutoSize = true;
            this.chbOverwriteModel.BackColor = System.Drawing.Color.Transparent;
            this.chbOverwriteModel.Location = new System.Drawing.Point(49, 165);
            this.chbOverwriteModel.Name = "chbOverwriteModel";
            this.chbOverwriteModel.Size = new System.Drawing.Size(130, 17);
            this.chbOverwriteModel.TabIndex = 10;
            this.chbOverwriteModel.Text = "Overwrite Lock &Model";
            this.chbOverwriteModel.UseVisualStyleBackColor = false;
            this.chbOverwriteModel.Visible = false;
            this.chbOverwriteModel.CheckStateChanged += new System.EventHandler(this.chb_CheckStateChanged);
            this.chbOverwriteModel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCSetOverwriteCriteria_KeyPress);
            // 
            // chbOverwriteFunction
            // 
            this.chbOverwriteFunction.AutoSize = true;
            this.chbOverwriteFunction.BackColor = System.Drawing.Color.Transparent;
            this.chbOverwriteFunction.Location = new System.Drawing.Point(49, 188);
            this.chbOverwriteFunction.Name = "chbOverwriteFunction";
            this.chbOverwriteFunction.Size = new System.Drawing.Size(142, 17);
            this.chbOverwriteFunction.TabIndex = 11;
            this.chbOverwriteFunction.Text = "Overwrite Lock &Function";
            this.chbOverwriteFunction.UseVisualStyleBackColor = false;
            this.chbOverwriteFunction.CheckStateChanged += new System.EventHandler(this.chb_CheckStateChanged);
            this.chbOverwriteFunction.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCSetOverwriteCriteria_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(380, 378);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 24);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCSetOverwriteCriteria_KeyPress);
            // 
            // btnMyClose
            // 
            this.btnMyClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMyClose.Location = new System.Drawing.Point(486, 378);
            this.btnMyClose.Name = "btnMyClose";
            this.btnMyClose.Size = new System.Drawing.Size(100, 24);
            this.btnMyClose.TabIndex = 13;
            this.btnMyClose.Text = "&Cancel";
            this.btnMyClose.UseVisualStyleBackColor = true;
            this.btnMyClose.Click += new System.EventHandler(this.btnMyClose_Click);
            this.btnMyClose.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btnMyClose_KeyPress);
            // 
            // kpbOverwrite
            // 
            this.kpbOverwrite.BackColor = System.Drawing.Color.Transparent;
            this.kpbOverwrite.Image = global::EVVETIA.TalveVel.PLayer.Properties.Resources.IconInfo25X25;
            this.kpbOverwrite.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.kpbOverwrite.Location = new System.Drawing.Point(21, 90);
            this.kpbOverwrite.Name = "kpbOverwrite";
            this.kpbOverwrite.Size = new System.Drawing.Size(25, 25);
            this.kpbOverwrite.TabIndex = 14;
            this.kpbOverwrite.TabStop = false;
            // 
            // cbSendAllUsers
            // 
            this.cbSendAllUsers.AutoSize = true;
            this.cbSendAllUsers.BackColor = System.Drawing.Color.Transparent;
            this.cbSendAllUsers.Location = new System.Drawing.Point(49, 211);
            this.cbSendAllUsers.Name = "cbSendAllUsers";
            this.cbSendAllUsers.Size = new System.Drawing.Size(95, 17);
            this.cbSendAllUsers.TabIndex = 15;
            this.cbSendAllUsers.Text = "Send &All Users";
            this.cbSendAllUsers.UseVisualStyleBackColor = false;
            // 
            // UCSetOverwriteCriteria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbSendAllUsers);
            this.Controls.Add(this.kpbOverwrite);
            this.Controls.Add(this.btnMyClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chbOverwriteFunction);
            this.Controls.Add(this.chbOverwriteModel);
            this.Controls.Add(this.lblInstruction);
            this.Controls.Add(this.chbOverrideID);
            this.Name = "UCSetOverwriteCriteria";
            this.Load += new System.EventHandler(this.UCSetOverwriteCriteria_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCSetOverwriteCriteria_KeyPress);
            this.Controls.SetChildIndex(this.chbOverrideID, 0);
            this.Controls.SetChildIndex(this.lblInstruction, 0);
            this.Controls.SetChildIndex(this.lblUCTitle, 0);
            this.Controls.SetChildIndex(this.picbUCIcon, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.chbOverwriteModel, 0);
            this.Controls.SetChildIndex(this.chbOverwriteFunction, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnMyClose, 0);
            this.Controls.SetChildIndex(this.kpbOverwrite, 0);
            this.Controls.SetChildIndex(this.cbSendAllUsers, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpbOverwrite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Signature used by SendNewCriteriaToParent.
        /// </summary>
        public delegate void NewCriteriaNotification(bool OverwriteID, bool OverwriteModel, bool OverwriteFunction, bool SendAllUsers);
    }

}
