namespace TomShane.Velratec
{
    partial class ProjectPropertiesView
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlClient = new DevExpress.XtraEditors.PanelControl();
            this.grpFrame = new DevExpress.XtraEditors.GroupControl();
            this.pnlLeft = new DevExpress.XtraEditors.PanelControl();
            this.pnlNavigation = new DevExpress.XtraEditors.PanelControl();
            this.nbcMain = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgProject = new DevExpress.XtraNavBar.NavBarGroup();
            this.lnkGeneral = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkProperties = new DevExpress.XtraNavBar.NavBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).BeginInit();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeft)).BeginInit();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigation)).BeginInit();
            this.pnlNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbcMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlClient
            // 
            this.pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlClient.Appearance.Options.UseBackColor = true;
            this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlClient.Controls.Add(this.grpFrame);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(200, 80);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
            this.pnlClient.Size = new System.Drawing.Size(369, 341);
            this.pnlClient.TabIndex = 5;
            // 
            // grpFrame
            // 
            this.grpFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFrame.Location = new System.Drawing.Point(8, 0);
            this.grpFrame.Name = "grpFrame";
            this.grpFrame.ShowCaption = false;
            this.grpFrame.Size = new System.Drawing.Size(353, 337);
            this.grpFrame.TabIndex = 0;
            this.grpFrame.Text = "-";
            // 
            // pnlLeft
            // 
            this.pnlLeft.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Appearance.Options.UseBackColor = true;
            this.pnlLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlLeft.Controls.Add(this.pnlNavigation);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 80);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(8, 0, 0, 4);
            this.pnlLeft.Size = new System.Drawing.Size(200, 341);
            this.pnlLeft.TabIndex = 6;
            // 
            // pnlNavigation
            // 
            this.pnlNavigation.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlNavigation.Appearance.Options.UseBackColor = true;
            this.pnlNavigation.Controls.Add(this.nbcMain);
            this.pnlNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNavigation.Location = new System.Drawing.Point(8, 0);
            this.pnlNavigation.Name = "pnlNavigation";
            this.pnlNavigation.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pnlNavigation.Size = new System.Drawing.Size(192, 337);
            this.pnlNavigation.TabIndex = 2;
            // 
            // nbcMain
            // 
            this.nbcMain.ActiveGroup = this.nbgProject;
            this.nbcMain.AllowSelectedLink = true;
            this.nbcMain.Appearance.GroupHeader.Options.UseFont = true;
            this.nbcMain.Appearance.GroupHeaderActive.Options.UseFont = true;
            this.nbcMain.Appearance.NavigationPaneHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.nbcMain.Appearance.NavigationPaneHeader.Options.UseFont = true;
            this.nbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nbcMain.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.nbcMain.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgProject});
            this.nbcMain.HotTrackedItemCursor = System.Windows.Forms.Cursors.Arrow;
            this.nbcMain.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.lnkGeneral,
            this.lnkProperties});
            this.nbcMain.Location = new System.Drawing.Point(2, 4);
            this.nbcMain.Name = "nbcMain";
            this.nbcMain.NavigationPaneMaxVisibleGroups = 0;
            this.nbcMain.OptionsNavPane.ExpandedWidth = 188;
            this.nbcMain.OptionsNavPane.ShowExpandButton = false;
            this.nbcMain.OptionsNavPane.ShowOverflowButton = false;
            this.nbcMain.OptionsNavPane.ShowOverflowPanel = false;
            this.nbcMain.OptionsNavPane.ShowSplitter = false;
            this.nbcMain.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.nbcMain.Size = new System.Drawing.Size(188, 331);
            this.nbcMain.StoreDefaultPaintStyleName = true;
            this.nbcMain.TabIndex = 0;
            this.nbcMain.SelectedLinkChanged += new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler(this.nbcMain_SelectedLinkChanged);
            // 
            // nbgProject
            // 
            this.nbgProject.Caption = "-";
            this.nbgProject.Expanded = true;
            this.nbgProject.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkGeneral),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkProperties)});
            this.nbgProject.Name = "nbgProject";
            this.nbgProject.SelectedLinkIndex = 2;
            // 
            // lnkGeneral
            // 
            this.lnkGeneral.Caption = "-";
            this.lnkGeneral.Name = "lnkGeneral";
            // 
            // lnkProperties
            // 
            this.lnkProperties.Caption = "-";
            this.lnkProperties.Name = "lnkProperties";
            // 
            // ProjectPropertiesView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 457);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlLeft);
            this.Name = "ProjectPropertiesView";
            this.Text = "-";
            this.Controls.SetChildIndex(this.pnlLeft, 0);
            this.Controls.SetChildIndex(this.pnlClient, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).EndInit();
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeft)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigation)).EndInit();
            this.pnlNavigation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbcMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlClient;
        private DevExpress.XtraEditors.PanelControl pnlLeft;
        private DevExpress.XtraEditors.PanelControl pnlNavigation;
        private DevExpress.XtraEditors.GroupControl grpFrame;
        private DevExpress.XtraNavBar.NavBarControl nbcMain;
        private DevExpress.XtraNavBar.NavBarGroup nbgProject;
        private DevExpress.XtraNavBar.NavBarItem lnkGeneral;
        private DevExpress.XtraNavBar.NavBarItem lnkProperties;

    }
}
