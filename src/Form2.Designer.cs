namespace ARK_Cross_Ark_Chat
{
    partial class Form2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.AdminGrid = new System.Windows.Forms.DataGridView();
            this.AdminName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdminID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OKButton = new System.Windows.Forms.Button();
            this.AdminCancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.AdminGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // AdminGrid
            // 
            this.AdminGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AdminGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AdminGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AdminName,
            this.AdminID});
            this.AdminGrid.Location = new System.Drawing.Point(12, 12);
            this.AdminGrid.Name = "AdminGrid";
            this.AdminGrid.Size = new System.Drawing.Size(360, 208);
            this.AdminGrid.TabIndex = 0;
            // 
            // AdminName
            // 
            this.AdminName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AdminName.HeaderText = "Admin Name";
            this.AdminName.Name = "AdminName";
            // 
            // AdminID
            // 
            this.AdminID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AdminID.HeaderText = "Discord User ID";
            this.AdminID.Name = "AdminID";
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Location = new System.Drawing.Point(216, 226);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // AdminCancelButton
            // 
            this.AdminCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AdminCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AdminCancelButton.Location = new System.Drawing.Point(297, 226);
            this.AdminCancelButton.Name = "AdminCancelButton";
            this.AdminCancelButton.Size = new System.Drawing.Size(75, 23);
            this.AdminCancelButton.TabIndex = 2;
            this.AdminCancelButton.Text = "Cancel";
            // 
            // Form2
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.AdminCancelButton;
            this.ClientSize = new System.Drawing.Size(384, 261);
            this.Controls.Add(this.AdminGrid);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.AdminCancelButton);
            this.Name = "Form2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Admins";
            this.Load += new System.EventHandler(this.Form2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AdminGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView AdminGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdminName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdminID;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button AdminCancelButton;
    }
}
