namespace RSSReader
{
    partial class RSSMainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RSSMainForm));
            this.buttonGoStop = new System.Windows.Forms.Button();
            this.comboBoxRecentFeeds = new System.Windows.Forms.ComboBox();
            this.treeViewRSS = new System.Windows.Forms.TreeView();
            this.textBoxUpdateInterval = new System.Windows.Forms.TextBox();
            this.groupBoxFeedInfo = new System.Windows.Forms.GroupBox();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.labelUpdateInterval = new System.Windows.Forms.Label();
            this.labelFeedURL = new System.Windows.Forms.Label();
            this.linkLabelURL = new System.Windows.Forms.LinkLabel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.webBrowserDesc = new System.Windows.Forms.WebBrowser();
            this.pictureBoxDescFrame = new System.Windows.Forms.PictureBox();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutRSSReaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxAnimate = new System.Windows.Forms.PictureBox();
            this.groupBoxFeedInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDescFrame)).BeginInit();
            this.menuStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnimate)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonGoStop
            // 
            this.buttonGoStop.Location = new System.Drawing.Point(687, 17);
            this.buttonGoStop.Name = "buttonGoStop";
            this.buttonGoStop.Size = new System.Drawing.Size(75, 23);
            this.buttonGoStop.TabIndex = 0;
            this.buttonGoStop.Text = "Go";
            this.buttonGoStop.UseVisualStyleBackColor = true;
            this.buttonGoStop.Click += new System.EventHandler(this.buttonGoStop_Click);
            // 
            // comboBoxRecentFeeds
            // 
            this.comboBoxRecentFeeds.FormattingEnabled = true;
            this.comboBoxRecentFeeds.Location = new System.Drawing.Point(68, 19);
            this.comboBoxRecentFeeds.Name = "comboBoxRecentFeeds";
            this.comboBoxRecentFeeds.Size = new System.Drawing.Size(434, 21);
            this.comboBoxRecentFeeds.TabIndex = 1;
            this.comboBoxRecentFeeds.SelectionChangeCommitted += new System.EventHandler(this.comboBoxRecentFeeds_SelectionChangeCommitted);
            // 
            // treeViewRSS
            // 
            this.treeViewRSS.HideSelection = false;
            this.treeViewRSS.Location = new System.Drawing.Point(12, 90);
            this.treeViewRSS.Name = "treeViewRSS";
            this.treeViewRSS.Size = new System.Drawing.Size(384, 471);
            this.treeViewRSS.TabIndex = 2;
            this.treeViewRSS.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewRSS_AfterSelect);
            // 
            // textBoxUpdateInterval
            // 
            this.textBoxUpdateInterval.Location = new System.Drawing.Point(605, 19);
            this.textBoxUpdateInterval.Name = "textBoxUpdateInterval";
            this.textBoxUpdateInterval.Size = new System.Drawing.Size(31, 20);
            this.textBoxUpdateInterval.TabIndex = 3;
            // 
            // groupBoxFeedInfo
            // 
            this.groupBoxFeedInfo.Controls.Add(this.labelMinutes);
            this.groupBoxFeedInfo.Controls.Add(this.labelUpdateInterval);
            this.groupBoxFeedInfo.Controls.Add(this.labelFeedURL);
            this.groupBoxFeedInfo.Controls.Add(this.comboBoxRecentFeeds);
            this.groupBoxFeedInfo.Controls.Add(this.textBoxUpdateInterval);
            this.groupBoxFeedInfo.Controls.Add(this.buttonGoStop);
            this.groupBoxFeedInfo.Controls.Add(this.pictureBoxAnimate);
            this.groupBoxFeedInfo.Location = new System.Drawing.Point(12, 27);
            this.groupBoxFeedInfo.Name = "groupBoxFeedInfo";
            this.groupBoxFeedInfo.Size = new System.Drawing.Size(768, 57);
            this.groupBoxFeedInfo.TabIndex = 4;
            this.groupBoxFeedInfo.TabStop = false;
            this.groupBoxFeedInfo.Text = "Feed Information";
            // 
            // labelMinutes
            // 
            this.labelMinutes.AutoSize = true;
            this.labelMinutes.Location = new System.Drawing.Point(642, 22);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(28, 13);
            this.labelMinutes.TabIndex = 6;
            this.labelMinutes.Text = "mins";
            // 
            // labelUpdateInterval
            // 
            this.labelUpdateInterval.AutoSize = true;
            this.labelUpdateInterval.Location = new System.Drawing.Point(519, 22);
            this.labelUpdateInterval.Name = "labelUpdateInterval";
            this.labelUpdateInterval.Size = new System.Drawing.Size(80, 13);
            this.labelUpdateInterval.TabIndex = 5;
            this.labelUpdateInterval.Text = "Update Interval";
            // 
            // labelFeedURL
            // 
            this.labelFeedURL.AutoSize = true;
            this.labelFeedURL.Location = new System.Drawing.Point(6, 22);
            this.labelFeedURL.Name = "labelFeedURL";
            this.labelFeedURL.Size = new System.Drawing.Size(56, 13);
            this.labelFeedURL.TabIndex = 4;
            this.labelFeedURL.Text = "Feed URL";
            // 
            // linkLabelURL
            // 
            this.linkLabelURL.Location = new System.Drawing.Point(402, 120);
            this.linkLabelURL.Name = "linkLabelURL";
            this.linkLabelURL.Size = new System.Drawing.Size(377, 30);
            this.linkLabelURL.TabIndex = 7;
            this.linkLabelURL.TabStop = true;
            this.linkLabelURL.Text = "Link";
            this.linkLabelURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelURL_LinkClicked);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(403, 90);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(377, 30);
            this.labelTitle.TabIndex = 8;
            this.labelTitle.Text = "Title";
            // 
            // webBrowserDesc
            // 
            this.webBrowserDesc.AllowWebBrowserDrop = false;
            this.webBrowserDesc.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserDesc.Location = new System.Drawing.Point(408, 155);
            this.webBrowserDesc.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserDesc.Name = "webBrowserDesc";
            this.webBrowserDesc.ScriptErrorsSuppressed = true;
            this.webBrowserDesc.Size = new System.Drawing.Size(370, 404);
            this.webBrowserDesc.TabIndex = 10;
            // 
            // pictureBoxDescFrame
            // 
            this.pictureBoxDescFrame.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxDescFrame.Location = new System.Drawing.Point(405, 153);
            this.pictureBoxDescFrame.Name = "pictureBoxDescFrame";
            this.pictureBoxDescFrame.Size = new System.Drawing.Size(375, 408);
            this.pictureBoxDescFrame.TabIndex = 11;
            this.pictureBoxDescFrame.TabStop = false;
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(792, 24);
            this.menuStripMain.TabIndex = 12;
            this.menuStripMain.Text = "menuStripMain";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutRSSReaderToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutRSSReaderToolStripMenuItem
            // 
            this.aboutRSSReaderToolStripMenuItem.Name = "aboutRSSReaderToolStripMenuItem";
            this.aboutRSSReaderToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.aboutRSSReaderToolStripMenuItem.Text = "&About RSS Reader...";
            this.aboutRSSReaderToolStripMenuItem.Click += new System.EventHandler(this.aboutRSSReaderToolStripMenuItem_Click);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // pictureBoxAnimate
            // 
            this.pictureBoxAnimate.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAnimate.Image")));
            this.pictureBoxAnimate.Location = new System.Drawing.Point(9, 19);
            this.pictureBoxAnimate.Name = "pictureBoxAnimate";
            this.pictureBoxAnimate.Size = new System.Drawing.Size(661, 21);
            this.pictureBoxAnimate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxAnimate.TabIndex = 13;
            this.pictureBoxAnimate.TabStop = false;
            this.pictureBoxAnimate.Visible = false;
            // 
            // RSSMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.webBrowserDesc);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.linkLabelURL);
            this.Controls.Add(this.groupBoxFeedInfo);
            this.Controls.Add(this.treeViewRSS);
            this.Controls.Add(this.pictureBoxDescFrame);
            this.Controls.Add(this.menuStripMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "RSSMainForm";
            this.Text = "RSS Reader";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RSSMainForm_FormClosed);
            this.groupBoxFeedInfo.ResumeLayout(false);
            this.groupBoxFeedInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDescFrame)).EndInit();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnimate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonGoStop;
        private System.Windows.Forms.ComboBox comboBoxRecentFeeds;
        private System.Windows.Forms.TreeView treeViewRSS;
        private System.Windows.Forms.TextBox textBoxUpdateInterval;
        private System.Windows.Forms.GroupBox groupBoxFeedInfo;
        private System.Windows.Forms.Label labelMinutes;
        private System.Windows.Forms.Label labelUpdateInterval;
        private System.Windows.Forms.Label labelFeedURL;
        private System.Windows.Forms.LinkLabel linkLabelURL;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.WebBrowser webBrowserDesc;
        private System.Windows.Forms.PictureBox pictureBoxDescFrame;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutRSSReaderToolStripMenuItem;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.PictureBox pictureBoxAnimate;
    }
}
