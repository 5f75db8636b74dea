namespace HiUpdateTools.Client.Win
{
    partial class UpdateForm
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

        private void InitializeComponent()
        {
            this.lbAplicationName = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.biUpdate = new System.Windows.Forms.Button();
            this.btSkip = new System.Windows.Forms.Button();
            this.pbTotal = new System.Windows.Forms.ProgressBar();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.lbStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbAplicationName
            // 
            this.lbAplicationName.AutoSize = true;
            this.lbAplicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbAplicationName.Location = new System.Drawing.Point(12, 12);
            this.lbAplicationName.Name = "lbAplicationName";
            this.lbAplicationName.Size = new System.Drawing.Size(0, 13);
            this.lbAplicationName.TabIndex = 0;
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Location = new System.Drawing.Point(12, 36);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(0, 13);
            this.lbVersion.TabIndex = 1;
            // 
            // biUpdate
            // 
            this.biUpdate.Location = new System.Drawing.Point(226, 60);
            this.biUpdate.Name = "biUpdate";
            this.biUpdate.Size = new System.Drawing.Size(80, 25);
            this.biUpdate.TabIndex = 2;
            this.biUpdate.Text = "Update";
            this.biUpdate.UseVisualStyleBackColor = true;
            this.biUpdate.Click += new System.EventHandler(this.biUpdate_Click);
            // 
            // btSkip
            // 
            this.btSkip.Location = new System.Drawing.Point(312, 60);
            this.btSkip.Name = "btSkip";
            this.btSkip.Size = new System.Drawing.Size(80, 25);
            this.btSkip.TabIndex = 3;
            this.btSkip.Text = "Skip";
            this.btSkip.UseVisualStyleBackColor = true;
            this.btSkip.Click += new System.EventHandler(this.btSkip_Click);
            // 
            // pbTotal
            // 
            this.pbTotal.Location = new System.Drawing.Point(12, 95);
            this.pbTotal.Name = "pbTotal";
            this.pbTotal.Size = new System.Drawing.Size(380, 16);
            this.pbTotal.TabIndex = 4;
            this.pbTotal.Visible = false;
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(12, 117);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(380, 16);
            this.pbStatus.TabIndex = 5;
            this.pbStatus.Visible = false;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(12, 141);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(0, 13);
            this.lbStatus.TabIndex = 6;
            this.lbStatus.Visible = false;
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 171);
            this.Controls.Add(this.lbAplicationName);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.biUpdate);
            this.Controls.Add(this.btSkip);
            this.Controls.Add(this.pbTotal);
            this.Controls.Add(this.pbStatus);
            this.Controls.Add(this.lbStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update";
            this.Load += new System.EventHandler(this.UpdateForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbAplicationName;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.Button biUpdate;
        private System.Windows.Forms.Button btSkip;
        private System.Windows.Forms.ProgressBar pbTotal;
        private System.Windows.Forms.ProgressBar pbStatus;
        private System.Windows.Forms.Label lbStatus;
    }
}
