namespace TomShane.Velratec
{
    partial class OptionsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.pageProcessing != null)
                {
                    ((System.IDisposable)(this.pageProcessing)).Dispose();
                    this.pageProcessing = null;
                }
                if (this.pageDefaults != null)
                {
                    ((System.IDisposable)(this.pageDefaults)).Dispose();
                    this.pageDefaults = null;
                }
                if (this.pageEnvironment != null)
                {
                    ((System.IDisposable)(this.pageEnvironment)).Dispose();
                    this.pageEnvironment = null;
                }
                if (this.pageImport != null)
                {
                    ((System.IDisposable)(this.pageImport)).Dispose();
                    this.pageImport = null;
                }
                if (this.pageMaintenance != null)
                {
                    ((System.IDisposable)(this.pageMaintenance)).Dispose();
                    this.pageMaintenance = null;
                }
                if (this.pagePersonal != null)
                {
                    ((System.IDisposable)(this.pagePersonal)).Dispose();
                    this.pagePersonal = null;
                }
                if (this.pageUnits != null)
                {
                    ((System.IDisposable)(this.pageUnits)).Dispose();
                    this.pageUnits = null;
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlNavigation = new DevExpress.XtraEditors.PanelControl();
            this.nbcMain = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgGeneral = new DevExpress.XtraNavBar.NavBarGroup();
            this.lnkEnvironment = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkUnits = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkPersonal = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkImport = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkMaintenance = new DevExpress.XtraNavBar.NavBarItem();
            this.nbgProject = new DevExpress.XtraNavBar.NavBarGroup();
            this.lnkDefaults = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkProcessing = new DevExpress.XtraNavBar.NavBarItem();
            this.pnlClient = new DevExpress.XtraEditors.PanelControl();
            this.grpFrame = new DevExpress.XtraEditors.GroupControl();
            this.pnlLeft = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigation)).BeginInit();
            this.pnlNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).BeginInit();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeft)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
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
            this.pnlNavigation.Size = new System.Drawing.Size(192, 401);
            this.pnlNavigation.TabIndex = 2;
            // 
            // nbcMain
            // 
            this.nbcMain.ActiveGroup = this.nbgGeneral;
            this.nbcMain.AllowDrop = false;
            this.nbcMain.AllowSelectedLink = true;
            this.nbcMain.Appearance.GroupHeader.Options.UseFont = true;
            this.nbcMain.Appearance.GroupHeaderActive.Options.UseFont = true;
            this.nbcMain.Appearance.NavigationPaneHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.nbcMain.Appearance.NavigationPaneHeader.Options.UseFont = true;
            this.nbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nbcMain.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.nbcMain.ExplorerBarShowGroupButtons = false;
            this.nbcMain.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgGeneral,
            this.nbgProject});
            this.nbcMain.HotTrackedItemCursor = System.Windows.Forms.Cursors.Arrow;
            this.nbcMain.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.lnkEnvironment,
            this.lnkProcessing,
            this.lnkMaintenance,
            this.lnkDefaults,
            this.lnkPersonal,
            this.lnkUnits,
            this.lnkImport});
            this.nbcMain.LinkInterval = 4;
            this.nbcMain.Location = new System.Drawing.Point(2, 4);
            this.nbcMain.Name = "nbcMain";
            this.nbcMain.OptionsNavPane.ExpandedWidth = 188;
            this.nbcMain.OptionsNavPane.ShowExpandButton = false;
            this.nbcMain.OptionsNavPane.ShowOverflowButton = false;
            this.nbcMain.OptionsNavPane.ShowOverflowPanel = false;
            this.nbcMain.Size = new System.Drawing.Size(188, 395);
            this.nbcMain.TabIndex = 0;
            this.nbcMain.View = new DevExpress.XtraNavBar.ViewInfo.SkinExplorerBarViewInfoRegistrator();
            this.nbcMain.SelectedLinkChanged += new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler(this.nbcMain_SelectedLinkChanged);
            // 
            // nbgGeneral
            // 
            this.nbgGeneral.Caption = "-";
            this.nbgGeneral.Expanded = true;
            this.nbgGeneral.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkEnvironment),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkUnits),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkPersonal),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkImport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkMaintenance)});
            this.nbgGeneral.Name = "nbgGeneral";
            this.nbgGeneral.SelectedLinkIndex = 1;
            // 
            // lnkEnvironment
            // 
            this.lnkEnvironment.Caption = "-";
            this.lnkEnvironment.Name = "lnkEnvironment";
            // 
            // lnkUnits
            // 
            this.lnkUnits.Caption = "-";
            this.lnkUnits.Name = "lnkUnits";
            // 
            // lnkPersonal
            // 
            this.lnkPersonal.Caption = "-";
            this.lnkPersonal.Name = "lnkPersonal";
            // 
            // lnkImport
            // 
            this.lnkImport.Caption = "-";
            this.lnkImport.Name = "lnkImport";
            // 
            // lnkMaintenance
            // 
            this.lnkMaintenance.Caption = "-";
            this.lnkMaintenance.Name = "lnkMaintenance";
            // 
            // nbgProject
            // 
            this.nbgProject.Caption = "-";
            this.nbgProject.Expanded = true;
            this.nbgProject.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkDefaults),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkProcessing)});
            this.nbgProject.Name = "nbgProject";
            // 
            // lnkDefaults
            // 
            this.lnkDefaults.Caption = "-";
            this.lnkDefaults.Name = "lnkDefaults";
            // 
            // lnkProcessing
            // 
            this.lnkProcessing.Caption = "-";
            this.lnkProcessing.Name = "lnkProcessing";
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
            this.pnlClient.Size = new System.Drawing.Size(449, 405);
            this.pnlClient.TabIndex = 3;
            // 
            // grpFrame
            // 
            this.grpFrame.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpFrame.AppearanceCaption.Options.UseFont = true;
            this.grpFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFrame.Location = new System.Drawing.Point(8, 0);
            this.grpFrame.Name = "grpFrame";
            this.grpFrame.ShowCaption = false;
            this.grpFrame.Size = new System.Drawing.Size(433, 401);
            this.grpFrame.TabIndex = 0;
            this.grpFrame.Text = "Display units";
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
            this.pnlLeft.Size = new System.Drawing.Size(200, 405);
            this.pnlLeft.TabIndex = 1;
            // 
            // OptionsView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "-";
            this.ClientSize = new System.Drawing.Size(649, 521);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlLeft);
            this.Description = "-";
            this.Name = "OptionsView";
            this.Text = "-";
            this.Controls.SetChildIndex(this.pnlLeft, 0);
            this.Controls.SetChildIndex(this.pnlClient, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigation)).EndInit();
            this.pnlNavigation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).EndInit();
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeft)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlNavigation;
        private DevExpress.XtraNavBar.NavBarControl nbcMain;
        private DevExpress.XtraNavBar.NavBarGroup nbgGeneral;
        private DevExpress.XtraEditors.PanelControl pnlClient;
        private DevExpress.XtraEditors.GroupControl grpFrame;
        private DevExpress.XtraNavBar.NavBarGroup nbgProject;
        private DevExpress.XtraNavBar.NavBarItem lnkEnvironment;
        private DevExpress.XtraNavBar.NavBarItem lnkProcessing;
        private DevExpress.XtraEditors.PanelControl pnlLeft;
        private DevExpress.XtraNavBar.NavBarItem lnkMaintenance;
        private DevExpress.XtraNavBar.NavBarItem lnkDefaults;
        private DevExpress.XtraNavBar.NavBarItem lnkPersonal;
        private DevExpress.XtraNavBar.NavBarItem lnkUnits;
        private DevExpress.XtraNavBar.NavBarItem lnkImport;
    }
}
