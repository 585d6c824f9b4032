/*
 * Shows a one-column grid of the PIN strings passed to the constructor, filling it from the stored
 * array when the form's Load event fires.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVVETIA.TalveVel.PLayer
{
    public class frmUserPINList : Form
    {
        private System.ComponentModel.IContainer components;

        private DataGridView dgvUserPINList;
        private DataGridViewTextBoxColumn PIN;
        private string[] lPINList;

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
            this.dgvUserPINList = new DataGridView();
            this.PIN = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserPINList)).BeginInit();
            this.SuspendLayout();
            // dgvUserPINList
            this.dgvUserPINList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUserPINList.Columns.AddRange(new DataGridViewColumn[] {
            this.PIN});
            this.dgvUserPINList.Location = new System.Drawing.Point(41, 44);
            this.dgvUserPINList.Name = "dgvUserPINList";
            this.dgvUserPINList.Size = new System.Drawing.Size(262, 441);
            this.dgvUserPINList.TabIndex = 0;
            // PIN
            this.PIN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PIN.HeaderText = "PIN";
            this.PIN.Name = "PIN";
            // frmUserPINList
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 558);
            this.Controls.Add(this.dgvUserPINList);
            this.Name = "frmUserPINList";
            this.Text = "Form2";
            this.Load += new EventHandler(this.frmUserPINList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserPINList)).EndInit();
            this.ResumeLayout(false);

        }

        public frmUserPINList(string[] PINList)
		{
            InitializeComponent();
            // Only the array reference is kept, so any change the caller makes to it before the
            // form loads appears in the grid.
            lPINList = PINList;
		}

        private void frmUserPINList_Load( Object sender, EventArgs e )
        {
            for( int i = 0; i < lPINList.Length; i++ )
            {
                // Null entries are skipped, so the grid can have fewer rows than the array has
                // elements.
                if( lPINList[i] != null )
                {
                    dgvUserPINList.Rows.Add( lPINList[i] );
                }
            }
        }
	}
}
