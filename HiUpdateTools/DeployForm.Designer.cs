namespace HiUpdateTools
{
    partial class DeployForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeployForm));
            this.btDeploy = new System.Windows.Forms.Button();
            this.plMenu = new System.Windows.Forms.Panel();
            this.plHeader = new System.Windows.Forms.Panel();
            this.lbVersion = new System.Windows.Forms.Label();
            this.lbAboutInfo = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.plContent = new System.Windows.Forms.Panel();
            this.plBottom = new System.Windows.Forms.Panel();
            this.lbStatus = new System.Windows.Forms.Label();
            this.btPrevious = new System.Windows.Forms.Button();
            this.btNext = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tcWizard = new SolriRix.HiUpdateTools_Addin.WizardControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txVersion = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txApplicationName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbApplicationType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chServerAnonymous = new System.Windows.Forms.CheckBox();
            this.txServerPassword = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txServerUserName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txServerPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbServerPathType = new System.Windows.Forms.ComboBox();
            this.tpProjects = new System.Windows.Forms.TabPage();
            this.dgvProjects = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cbClientAutoUpdate = new System.Windows.Forms.CheckBox();
            this.cbClientAnonymous = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.txClientPassword = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbClientPathType = new System.Windows.Forms.ComboBox();
            this.txClientUserName = new System.Windows.Forms.TextBox();
            this.txClientPath = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tpChangeLog = new System.Windows.Forms.TabPage();
            this.rtbVersionInfo = new System.Windows.Forms.RichTextBox();
            this.cbVersionInfo = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.plHeader.SuspendLayout();
            this.plContent.SuspendLayout();
            this.plBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tcWizard.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjects)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tpChangeLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDeploy
            // 
            this.btDeploy.Location = new System.Drawing.Point(703, 9);
            this.btDeploy.Name = "btDeploy";
            this.btDeploy.Size = new System.Drawing.Size(96, 32);
            this.btDeploy.TabIndex = 0;
            this.btDeploy.Text = "Deploy";
            this.btDeploy.UseVisualStyleBackColor = true;
            this.btDeploy.Click += new System.EventHandler(this.btDeploy_Click);
            // 
            // plMenu
            // 
            this.plMenu.BackColor = System.Drawing.Color.White;
            this.plMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.plMenu.Location = new System.Drawing.Point(0, 0);
            this.plMenu.Name = "plMenu";
            this.plMenu.Size = new System.Drawing.Size(200, 453);
            this.plMenu.TabIndex = 0;
            // 
            // plHeader
            // 
            this.plHeader.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.plHeader.Controls.Add(this.lbVersion);
            this.plHeader.Controls.Add(this.lbAboutInfo);
            this.plHeader.Controls.Add(this.label10);
            this.plHeader.Controls.Add(this.pictureBox1);
            this.plHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.plHeader.Location = new System.Drawing.Point(0, 0);
            this.plHeader.Name = "plHeader";
            this.plHeader.Size = new System.Drawing.Size(811, 78);
            this.plHeader.TabIndex = 0;
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbVersion.ForeColor = System.Drawing.Color.LightSkyBlue;
            this.lbVersion.Location = new System.Drawing.Point(744, 28);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(19, 13);
            this.lbVersion.TabIndex = 15;
            this.lbVersion.Text = "{0}";
            this.lbVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAboutInfo
            // 
            this.lbAboutInfo.AutoSize = true;
            this.lbAboutInfo.LinkColor = System.Drawing.Color.Gainsboro;
            this.lbAboutInfo.Location = new System.Drawing.Point(744, 9);
            this.lbAboutInfo.Name = "lbAboutInfo";
            this.lbAboutInfo.Size = new System.Drawing.Size(55, 13);
            this.lbAboutInfo.TabIndex = 14;
            this.lbAboutInfo.TabStop = true;
            this.lbAboutInfo.Text = "About info";
            this.lbAboutInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbAboutInfo_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(94, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(309, 26);
            this.label10.TabIndex = 1;
            this.label10.Text = "Publish application package";
            // 
            // plContent
            // 
            this.plContent.Controls.Add(this.tcWizard);
            this.plContent.Controls.Add(this.plMenu);
            this.plContent.Controls.Add(this.plBottom);
            this.plContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plContent.Location = new System.Drawing.Point(0, 78);
            this.plContent.Name = "plContent";
            this.plContent.Size = new System.Drawing.Size(811, 503);
            this.plContent.TabIndex = 0;
            // 
            // plBottom
            // 
            this.plBottom.BackColor = System.Drawing.Color.White;
            this.plBottom.Controls.Add(this.pictureBox2);
            this.plBottom.Controls.Add(this.lbStatus);
            this.plBottom.Controls.Add(this.btPrevious);
            this.plBottom.Controls.Add(this.btNext);
            this.plBottom.Controls.Add(this.btDeploy);
            this.plBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plBottom.Location = new System.Drawing.Point(0, 453);
            this.plBottom.Name = "plBottom";
            this.plBottom.Size = new System.Drawing.Size(811, 50);
            this.plBottom.TabIndex = 0;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbStatus.ForeColor = System.Drawing.Color.Red;
            this.lbStatus.Location = new System.Drawing.Point(45, 19);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(0, 13);
            this.lbStatus.TabIndex = 12;
            // 
            // btPrevious
            // 
            this.btPrevious.Location = new System.Drawing.Point(524, 9);
            this.btPrevious.Name = "btPrevious";
            this.btPrevious.Size = new System.Drawing.Size(84, 32);
            this.btPrevious.TabIndex = 11;
            this.btPrevious.Text = "< Previous";
            this.btPrevious.UseVisualStyleBackColor = true;
            this.btPrevious.Click += new System.EventHandler(this.btPrevious_Click);
            // 
            // btNext
            // 
            this.btNext.Location = new System.Drawing.Point(614, 9);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(84, 32);
            this.btNext.TabIndex = 10;
            this.btNext.Text = "Next >";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(12, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(13, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(66, 59);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tcWizard
            // 
            this.tcWizard.Controls.Add(this.tabPage1);
            this.tcWizard.Controls.Add(this.tpProjects);
            this.tcWizard.Controls.Add(this.tabPage2);
            this.tcWizard.Controls.Add(this.tpChangeLog);
            this.tcWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcWizard.Location = new System.Drawing.Point(200, 0);
            this.tcWizard.Name = "tcWizard";
            this.tcWizard.SelectedIndex = 0;
            this.tcWizard.Size = new System.Drawing.Size(611, 453);
            this.tcWizard.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txVersion);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txApplicationName);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.cbApplicationType);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(603, 427);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Option";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txVersion
            // 
            this.txVersion.Location = new System.Drawing.Point(410, 65);
            this.txVersion.Name = "txVersion";
            this.txVersion.Size = new System.Drawing.Size(124, 20);
            this.txVersion.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(349, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Version";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Application Name";
            // 
            // txApplicationName
            // 
            this.txApplicationName.Location = new System.Drawing.Point(109, 37);
            this.txApplicationName.Name = "txApplicationName";
            this.txApplicationName.Size = new System.Drawing.Size(425, 20);
            this.txApplicationName.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Application type";
            // 
            // cbApplicationType
            // 
            this.cbApplicationType.FormattingEnabled = true;
            this.cbApplicationType.Location = new System.Drawing.Point(109, 65);
            this.cbApplicationType.Name = "cbApplicationType";
            this.cbApplicationType.Size = new System.Drawing.Size(204, 21);
            this.cbApplicationType.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chServerAnonymous);
            this.groupBox1.Controls.Add(this.txServerPassword);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txServerUserName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txServerPath);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cbServerPathType);
            this.groupBox1.Location = new System.Drawing.Point(16, 115);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(518, 103);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Server config";
            // 
            // chServerAnonymous
            // 
            this.chServerAnonymous.AutoSize = true;
            this.chServerAnonymous.Checked = true;
            this.chServerAnonymous.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chServerAnonymous.Location = new System.Drawing.Point(419, 76);
            this.chServerAnonymous.Name = "chServerAnonymous";
            this.chServerAnonymous.Size = new System.Drawing.Size(81, 17);
            this.chServerAnonymous.TabIndex = 15;
            this.chServerAnonymous.Text = "Anonymous";
            this.chServerAnonymous.UseVisualStyleBackColor = true;
            this.chServerAnonymous.CheckedChanged += new System.EventHandler(this.chServerAnonymous_CheckedChanged);
            // 
            // txServerPassword
            // 
            this.txServerPassword.Enabled = false;
            this.txServerPassword.Location = new System.Drawing.Point(333, 50);
            this.txServerPassword.Name = "txServerPassword";
            this.txServerPassword.Size = new System.Drawing.Size(167, 20);
            this.txServerPassword.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(265, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Password";
            // 
            // txServerUserName
            // 
            this.txServerUserName.Enabled = false;
            this.txServerUserName.Location = new System.Drawing.Point(75, 50);
            this.txServerUserName.Name = "txServerUserName";
            this.txServerUserName.Size = new System.Drawing.Size(167, 20);
            this.txServerUserName.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "User Name";
            // 
            // txServerPath
            // 
            this.txServerPath.Location = new System.Drawing.Point(156, 23);
            this.txServerPath.Name = "txServerPath";
            this.txServerPath.Size = new System.Drawing.Size(344, 20);
            this.txServerPath.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Server path";
            // 
            // cbServerPathType
            // 
            this.cbServerPathType.FormattingEnabled = true;
            this.cbServerPathType.Items.AddRange(new object[] {
            "ftp://",
            "files://"});
            this.cbServerPathType.Location = new System.Drawing.Point(75, 23);
            this.cbServerPathType.Name = "cbServerPathType";
            this.cbServerPathType.Size = new System.Drawing.Size(74, 21);
            this.cbServerPathType.TabIndex = 0;
            // 
            // tpProjects
            // 
            this.tpProjects.Controls.Add(this.dgvProjects);
            this.tpProjects.Location = new System.Drawing.Point(4, 22);
            this.tpProjects.Name = "tpProjects";
            this.tpProjects.Padding = new System.Windows.Forms.Padding(3);
            this.tpProjects.Size = new System.Drawing.Size(603, 427);
            this.tpProjects.TabIndex = 3;
            this.tpProjects.Text = "Projects for build";
            this.tpProjects.UseVisualStyleBackColor = true;
            // 
            // dgvProjects
            // 
            this.dgvProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProjects.Location = new System.Drawing.Point(3, 3);
            this.dgvProjects.Name = "dgvProjects";
            this.dgvProjects.Size = new System.Drawing.Size(597, 421);
            this.dgvProjects.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbClientAutoUpdate);
            this.tabPage2.Controls.Add(this.cbClientAnonymous);
            this.tabPage2.Controls.Add(this.button2);
            this.tabPage2.Controls.Add(this.txClientPassword);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.cbClientPathType);
            this.tabPage2.Controls.Add(this.txClientUserName);
            this.tabPage2.Controls.Add(this.txClientPath);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(603, 427);
            this.tabPage2.TabIndex = 4;
            this.tabPage2.Text = "Client config";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cbClientAutoUpdate
            // 
            this.cbClientAutoUpdate.AutoSize = true;
            this.cbClientAutoUpdate.Location = new System.Drawing.Point(24, 123);
            this.cbClientAutoUpdate.Name = "cbClientAutoUpdate";
            this.cbClientAutoUpdate.Size = new System.Drawing.Size(84, 17);
            this.cbClientAutoUpdate.TabIndex = 15;
            this.cbClientAutoUpdate.Text = "Auto update";
            this.cbClientAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // cbClientAnonymous
            // 
            this.cbClientAnonymous.AutoSize = true;
            this.cbClientAnonymous.Location = new System.Drawing.Point(434, 98);
            this.cbClientAnonymous.Name = "cbClientAnonymous";
            this.cbClientAnonymous.Size = new System.Drawing.Size(81, 17);
            this.cbClientAnonymous.TabIndex = 14;
            this.cbClientAnonymous.Text = "Anonymous";
            this.cbClientAnonymous.UseVisualStyleBackColor = true;
            this.cbClientAnonymous.CheckedChanged += new System.EventHandler(this.cbClientAnonymous_CheckedChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(24, 165);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(175, 28);
            this.button2.TabIndex = 9;
            this.button2.Text = "Export client config to xml ";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btExportConfig_Click);
            // 
            // txClientPassword
            // 
            this.txClientPassword.Location = new System.Drawing.Point(347, 72);
            this.txClientPassword.Name = "txClientPassword";
            this.txClientPassword.Size = new System.Drawing.Size(167, 20);
            this.txClientPassword.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(21, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Server path";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(279, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Password";
            // 
            // cbClientPathType
            // 
            this.cbClientPathType.FormattingEnabled = true;
            this.cbClientPathType.Items.AddRange(new object[] {
            "http://",
            "https://",
            "ftp://",
            "files://"});
            this.cbClientPathType.Location = new System.Drawing.Point(89, 46);
            this.cbClientPathType.Name = "cbClientPathType";
            this.cbClientPathType.Size = new System.Drawing.Size(74, 21);
            this.cbClientPathType.TabIndex = 7;
            // 
            // txClientUserName
            // 
            this.txClientUserName.Location = new System.Drawing.Point(89, 72);
            this.txClientUserName.Name = "txClientUserName";
            this.txClientUserName.Size = new System.Drawing.Size(167, 20);
            this.txClientUserName.TabIndex = 11;
            // 
            // txClientPath
            // 
            this.txClientPath.Location = new System.Drawing.Point(170, 46);
            this.txClientPath.Name = "txClientPath";
            this.txClientPath.Size = new System.Drawing.Size(344, 20);
            this.txClientPath.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 75);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "User Name";
            // 
            // tpChangeLog
            // 
            this.tpChangeLog.Controls.Add(this.rtbVersionInfo);
            this.tpChangeLog.Controls.Add(this.cbVersionInfo);
            this.tpChangeLog.Controls.Add(this.label11);
            this.tpChangeLog.Location = new System.Drawing.Point(4, 22);
            this.tpChangeLog.Name = "tpChangeLog";
            this.tpChangeLog.Padding = new System.Windows.Forms.Padding(3);
            this.tpChangeLog.Size = new System.Drawing.Size(603, 427);
            this.tpChangeLog.TabIndex = 5;
            this.tpChangeLog.Text = "Change log";
            this.tpChangeLog.UseVisualStyleBackColor = true;
            // 
            // rtbVersionInfo
            // 
            this.rtbVersionInfo.Location = new System.Drawing.Point(11, 38);
            this.rtbVersionInfo.Name = "rtbVersionInfo";
            this.rtbVersionInfo.Size = new System.Drawing.Size(584, 383);
            this.rtbVersionInfo.TabIndex = 3;
            this.rtbVersionInfo.Text = "";
            this.rtbVersionInfo.TextChanged += new System.EventHandler(this.rtbVersionInfo_TextChanged);
            // 
            // cbVersionInfo
            // 
            this.cbVersionInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVersionInfo.FormattingEnabled = true;
            this.cbVersionInfo.Location = new System.Drawing.Point(125, 7);
            this.cbVersionInfo.Name = "cbVersionInfo";
            this.cbVersionInfo.Size = new System.Drawing.Size(472, 21);
            this.cbVersionInfo.TabIndex = 1;
            this.cbVersionInfo.SelectedIndexChanged += new System.EventHandler(this.cbVersionInfo_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(111, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Information for version";
            // 
            // DeployForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 581);
            this.Controls.Add(this.plContent);
            this.Controls.Add(this.plHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeployForm";
            this.Text = "HiUpdate tools - Publisher";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeployForm_FormClosing);
            this.Load += new System.EventHandler(this.DeployForm_Load);
            this.plHeader.ResumeLayout(false);
            this.plHeader.PerformLayout();
            this.plContent.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tcWizard.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpProjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjects)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tpChangeLog.ResumeLayout(false);
            this.tpChangeLog.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btDeploy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txApplicationName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbApplicationType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chServerAnonymous;
        private System.Windows.Forms.TextBox txServerPassword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txServerUserName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txServerPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbServerPathType;
        private System.Windows.Forms.CheckBox cbClientAutoUpdate;
        private System.Windows.Forms.CheckBox cbClientAnonymous;
        private System.Windows.Forms.TextBox txClientPassword;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txClientUserName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txClientPath;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbClientPathType;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tpProjects;
        private System.Windows.Forms.Panel plMenu;
        private System.Windows.Forms.Panel plHeader;
        private System.Windows.Forms.Panel plContent;
        private System.Windows.Forms.Panel plBottom;
        private SolriRix.HiUpdateTools_Addin.WizardControl tcWizard;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btNext;
        private System.Windows.Forms.DataGridView dgvProjects;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tpChangeLog;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btPrevious;
        private System.Windows.Forms.ComboBox cbVersionInfo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.TextBox txVersion;
        private System.Windows.Forms.LinkLabel lbAboutInfo;
        private System.Windows.Forms.RichTextBox rtbVersionInfo;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
