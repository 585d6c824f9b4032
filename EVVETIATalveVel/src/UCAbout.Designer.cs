namespace EVVETIA.TalveVel
{
    partial class UCAbout
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( UCAbout ) );
            this.gprVersion = new EVVETIA.GEN.PLayer.FormsUIComponents.Grouper();
            this.lblFileVersion = new System.Windows.Forms.Label();
            this.lblProductVersion = new System.Windows.Forms.Label();
            this.gprSupport = new EVVETIA.GEN.PLayer.FormsUIComponents.Grouper();
            this.lblPhone800 = new System.Windows.Forms.Label();
            this.lblPhoneLocal = new System.Windows.Forms.Label();
            this.lblTechSupport = new System.Windows.Forms.Label();
            ( (System.ComponentModel.ISupportInitialize)( this.picbUCIcon ) ).BeginInit();
            this.gprVersion.SuspendLayout();
            this.gprSupport.SuspendLayout();
            this.SuspendLayout();
            // 
            // picbUCIcon
            // 
            this.picbUCIcon.Image = ( (System.Drawing.Image)( resources.GetObject( "picbUCIcon.Image" ) ) );
            // 
            // gprVersion
            // 
            this.gprVersion.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.gprVersion.BackgroundColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 160 ) ) ) ), ( (int)( ( (byte)( 199 ) ) ) ), ( (int)( ( (byte)( 236 ) ) ) ) );
            this.gprVersion.BackgroundGradientColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 219 ) ) ) ), ( (int)( ( (byte)( 240 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
            this.gprVersion.BackgroundGradientMode = EVVETIA.GEN.PLayer.FormsUIComponents.Grouper.GroupBoxGradientMode.Vertical;
            this.gprVersion.BorderColor = System.Drawing.Color.DarkGray;
            this.gprVersion.BorderThickness = 1F;
            this.gprVersion.Controls.Add( this.lblFileVersion );
            this.gprVersion.Controls.Add( this.lblProductVersion );
            this.gprVersion.CustomGroupBoxColor = System.Drawing.Color.White;
            this.gprVersion.GroupImage = null;
            this.gprVersion.GroupTitle = "Version";
            this.gprVersion.Location = new System.Drawing.Point( 27, 67 );
            this.gprVersion.Name = "gprVersion";
            this.gprVersion.Padding = new System.Windows.Forms.Padding( 20 );
            this.gprVersion.PaintGroupBox = false;
            this.gprVersion.RoundCorners = 10;
            this.gprVersion.ShadowColor = System.Drawing.Color.DarkGray;
            this.gprVersion.ShadowControl = false;
            this.gprVersion.ShadowThickness = 3;
            this.gprVersion.Size = new System.Drawing.Size( 549, 114 );
            this.gprVersion.TabIndex = 8;
            // 
            // lblFileVersion
            // 
            this.lblFileVersion.AutoSize = true;
            this.lblFileVersion.Location = new System.Drawing.Point( 24, 45 );
            this.lblFileVersion.Name = "lblFileVersion";
            this.lblFileVersion.Size = new System.Drawing.Size( 68, 13 );
            this.lblFileVersion.TabIndex = 1;
            this.lblFileVersion.Text = "lblFileVersion";
            // 
            // lblProductVersion
            // 
            this.lblProductVersion.AutoSize = true;
            this.lblProductVersion.Location = new System.Drawing.Point( 24, 25 );
            this.lblProductVersion.Name = "lblProductVersion";
            this.lblProductVersion.Size = new System.Drawing.Size( 85, 13 );
            this.lblProductVersion.TabIndex = 0;
            this.lblProductVersion.Text = "Product Version:";
            // 
            // gprSupport
            // 
            this.gprSupport.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.gprSupport.BackgroundColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 160 ) ) ) ), ( (int)( ( (byte)( 199 ) ) ) ), ( (int)( ( (byte)( 236 ) ) ) ) );
            this.gprSupport.BackgroundGradientColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 219 ) ) ) ), ( (int)( ( (byte)( 240 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
            this.gprSupport.BackgroundGradientMode = EVVETIA.GEN.PLayer.FormsUIComponents.Grouper.GroupBoxGradientMode.Vertical;
            this.gprSupport.BorderColor = System.Drawing.Color.DarkGray;
            this.gprSupport.BorderThickness = 1F;
            this.gprSupport.Controls.Add( this.lblPhone800 );
            this.gprSupport.Controls.Add( this.lblPhoneLocal );
            this.gprSupport.Controls.Add( this.lblTechSupport );
            this.gprSupport.CustomGroupBoxColor = System.Drawing.Color.White;
            this.gprSupport.GroupImage = null;
            this.gprSupport.GroupTitle = "Support";
            this.gprSupport.Location = new System.Drawing.Point( 27, 220 );
            this.gprSupport.Name = "gprSupport";
            this.gprSupport.Padding = new System.Windows.Forms.Padding( 20 );
            this.gprSupport.PaintGroupBox = false;
            this.gprSupport.RoundCorners = 10;
            this.gprSupport.ShadowColor = System.Drawing.Color.DarkGray;
            this.gprSupport.ShadowControl = false;
            this.gprSupport.ShadowThickness = 3;
            this.gprSupport.Size = new System.Drawing.Size( 549, 114 );
            this.gprSupport.TabIndex = 9;
            // 
            // lblPhone800
            // 
            this.lblPhone800.AutoSize = true;
            this.lblPhone800.Location = new System.Drawing.Point( 24, 65 );
            this.lblPhone800.Name = "lblPhone800";
            this.lblPhone800.Size = new System.Drawing.Size( 66, 13 );
            this.lblPhone800.TabIndex = 4;
            this.lblPhone800.Text = "lblPhone800";
            // 
            // lblPhoneLocal
            // 
            this.lblPhoneLocal.AutoSize = true;
            this.lblPhoneLocal.Location = new System.Drawing.Point( 24, 45 );
            this.lblPhoneLocal.Name = "lblPhoneLocal";
            this.lblPhoneLocal.Size = new System.Drawing.Size( 74, 13 );
            this.lblPhoneLocal.TabIndex = 3;
            this.lblPhoneLocal.Text = "lblPhoneLocal";
            // 
            // lblTechSupport
            // 
            this.lblTechSupport.AutoSize = true;
            this.lblTechSupport.Location = new System.Drawing.Point( 24, 25 );
            this.lblTechSupport.Name = "lblTechSupport";
            this.lblTechSupport.Size = new System.Drawing.Size( 79, 13 );
            this.lblTechSupport.TabIndex = 2;
            this.lblTechSupport.Text = "lblTechSupport";
            // 
            // UCAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.gprVersion );
            this.Controls.Add( this.gprSupport );
            this.Name = "UCAbout";
            this.Load += new System.EventHandler( this.UCAbout_Load );
            this.Controls.SetChildIndex( this.gprSupport, 0 );
            this.Controls.SetChildIndex( this.gprVersion, 0 );
            this.Controls.SetChildIndex( this.lblUCTitle, 0 );
            this.Controls.SetChildIndex( this.picbUCIcon, 0 );
            this.Controls.SetChildIndex( this.btnClose, 0 );
            ( (System.ComponentModel.ISupportInitialize)( this.picbUCIcon ) ).EndInit();
            this.gprVersion.ResumeLayout( false );
            this.gprVersion.PerformLayout();
            this.gprSupport.ResumeLayout( false );
            this.gprSupport.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion

        private EVVETIA.GEN.PLayer.FormsUIComponents.Grouper gprVersion;
        private EVVETIA.GEN.PLayer.FormsUIComponents.Grouper gprSupport;
        private System.Windows.Forms.Label lblProductVersion;
        private System.Windows.Forms.Label lblFileVersion;
        private System.Windows.Forms.Label lblTechSupport;
        private System.Windows.Forms.Label lblPhoneLocal;
        private System.Windows.Forms.Label lblPhone800;
    }
}
