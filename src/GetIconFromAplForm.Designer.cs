namespace GetIconFromAPL
{
    partial class GetIconFromAplForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetIconFromAplForm));
            this.m_ButtonPanel = new System.Windows.Forms.Panel();
            this.m_GetIconButton = new System.Windows.Forms.Button();
            this.m_FolderButton = new System.Windows.Forms.Button();
            this.m_ClearButton = new System.Windows.Forms.Button();
            this.m_AddFileButton = new System.Windows.Forms.Button();
            this.m_ListViwPanel = new System.Windows.Forms.Panel();
            this.m_ListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ButtonPanel.SuspendLayout();
            this.m_ListViwPanel.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ButtonPanel
            // 
            this.m_ButtonPanel.Controls.Add(this.m_GetIconButton);
            this.m_ButtonPanel.Controls.Add(this.m_FolderButton);
            this.m_ButtonPanel.Controls.Add(this.m_ClearButton);
            this.m_ButtonPanel.Controls.Add(this.m_AddFileButton);
            resources.ApplyResources(this.m_ButtonPanel, "m_ButtonPanel");
            this.m_ButtonPanel.Name = "m_ButtonPanel";
            // 
            // m_GetIconButton
            // 
            resources.ApplyResources(this.m_GetIconButton, "m_GetIconButton");
            this.m_GetIconButton.Name = "m_GetIconButton";
            this.m_GetIconButton.UseVisualStyleBackColor = true;
            this.m_GetIconButton.Click += new System.EventHandler(this.GetIconButton_Click);
            // 
            // m_FolderButton
            // 
            resources.ApplyResources(this.m_FolderButton, "m_FolderButton");
            this.m_FolderButton.Name = "m_FolderButton";
            this.m_FolderButton.UseVisualStyleBackColor = true;
            this.m_FolderButton.Click += new System.EventHandler(this.FolderButton_Click);
            // 
            // m_ClearButton
            // 
            resources.ApplyResources(this.m_ClearButton, "m_ClearButton");
            this.m_ClearButton.Name = "m_ClearButton";
            this.m_ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // m_AddFileButton
            // 
            resources.ApplyResources(this.m_AddFileButton, "m_AddFileButton");
            this.m_AddFileButton.Name = "m_AddFileButton";
            this.m_AddFileButton.Click += new System.EventHandler(this.AddFileButton_Click);
            // 
            // m_ListViwPanel
            // 
            this.m_ListViwPanel.Controls.Add(this.m_ListView);
            resources.ApplyResources(this.m_ListViwPanel, "m_ListViwPanel");
            this.m_ListViwPanel.Name = "m_ListViwPanel";
            // 
            // m_ListView
            // 
            this.m_ListView.AllowDrop = true;
            this.m_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.m_ListView, "m_ListView");
            this.m_ListView.FullRowSelect = true;
            this.m_ListView.GridLines = true;
            this.m_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_ListView.HideSelection = false;
            this.m_ListView.LargeImageList = this.m_ImageList;
            this.m_ListView.Name = "m_ListView";
            this.m_ListView.SmallImageList = this.m_ImageList;
            this.m_ListView.UseCompatibleStateImageBehavior = false;
            this.m_ListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListView_DragDrop);
            this.m_ListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListView_DragEnter);
            this.m_ListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListView_KeyUp);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // m_ImageList
            // 
            this.m_ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_ImageList, "m_ImageList");
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.versionToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            resources.ApplyResources(this.helpToolStripMenuItem1, "helpToolStripMenuItem1");
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.HelpToolStripMenuItem1_Click);
            // 
            // versionToolStripMenuItem
            // 
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            resources.ApplyResources(this.versionToolStripMenuItem, "versionToolStripMenuItem");
            this.versionToolStripMenuItem.Click += new System.EventHandler(this.VersionToolStripMenuItem_Click);
            // 
            // GetIconFromAplForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ListViwPanel);
            this.Controls.Add(this.m_ButtonPanel);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "GetIconFromAplForm";
            this.Load += new System.EventHandler(this.GetIconFromAplForm_Load);
            this.m_ButtonPanel.ResumeLayout(false);
            this.m_ListViwPanel.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel m_ButtonPanel;
        private System.Windows.Forms.Button m_FolderButton;
        private System.Windows.Forms.Button m_AddFileButton;
        private System.Windows.Forms.Button m_ClearButton;
        private System.Windows.Forms.Panel m_ListViwPanel;
        private System.Windows.Forms.ListView m_ListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ImageList m_ImageList;
        private System.Windows.Forms.Button m_GetIconButton;
        private System.Windows.Forms.ToolTip m_ToolTip;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem versionToolStripMenuItem;
    }
}
