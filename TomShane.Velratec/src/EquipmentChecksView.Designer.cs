namespace TomShane.Velratec
{
    partial class EquipmentChecksView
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
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.pnlLeft = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.nbcMain = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgNavigation = new DevExpress.XtraNavBar.NavBarGroup();
            this.lnkGeneral = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkChecks = new DevExpress.XtraNavBar.NavBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).BeginInit();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeft)).BeginInit();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbcMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlClient
            // 
            this.pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlClient.Appearance.Options.UseBackColor = true;
            this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlClient.Controls.Add(this.pnlMain);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(200, 80);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
            this.pnlClient.Size = new System.Drawing.Size(584, 485);
            this.pnlClient.TabIndex = 3;
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(8, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(568, 481);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Appearance.Options.UseBackColor = true;
            this.pnlLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlLeft.Controls.Add(this.panelControl1);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 80);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(8, 0, 0, 4);
            this.pnlLeft.Size = new System.Drawing.Size(200, 485);
            this.pnlLeft.TabIndex = 4;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.nbcMain);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(8, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelControl1.Size = new System.Drawing.Size(192, 481);
            this.panelControl1.TabIndex = 2;
            // 
            // nbcMain
            // 
            this.nbcMain.ActiveGroup = this.nbgNavigation;
            this.nbcMain.AllowSelectedLink = true;
            this.nbcMain.Appearance.GroupHeader.Options.UseFont = true;
            this.nbcMain.Appearance.GroupHeaderActive.Options.UseFont = true;
            this.nbcMain.Appearance.NavigationPaneHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.nbcMain.Appearance.NavigationPaneHeader.Options.UseFont = true;
            this.nbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nbcMain.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.nbcMain.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgNavigation});
            this.nbcMain.HotTrackedItemCursor = System.Windows.Forms.Cursors.Arrow;
            this.nbcMain.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.lnkGeneral,
            this.lnkChecks});
            this.nbcMain.Location = new System.Drawing.Point(2, 4);
            this.nbcMain.Name = "nbcMain";
            this.nbcMain.NavigationPaneMaxVisibleGroups = 0;
            this.nbcMain.OptionsNavPane.ExpandedWidth = 188;
            this.nbcMain.OptionsNavPane.ShowExpandButton = false;
            this.nbcMain.OptionsNavPane.ShowOverflowButton = false;
            this.nbcMain.OptionsNavPane.ShowOverflowPanel = false;
            this.nbcMain.OptionsNavPane.ShowSplitter = false;
            this.nbcMain.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.nbcMain.Size = new System.Drawing.Size(188, 475);
            this.nbcMain.StoreDefaultPaintStyleName = true;
            this.nbcMain.TabIndex = 0;
            this.nbcMain.SelectedLinkChanged += new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler(this.nbcMain_SelectedLinkChanged);
            // 
            // nbgNavigation
            // 
            this.nbgNavigation.Caption = "Equipment";
            this.nbgNavigation.Expanded = true;
            this.nbgNavigation.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkGeneral),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkChecks)});
            this.nbgNavigation.Name = "nbgNavigation";
            this.nbgNavigation.SelectedLinkIndex = 3;
            // 
            // lnkGeneral
            // 
            this.lnkGeneral.Caption = "General";
            this.lnkGeneral.Name = "lnkGeneral";
            // 
            // lnkChecks
            // 
            this.lnkChecks.Caption = "Checks";
            this.lnkChecks.Name = "lnkChecks";
            // 
            // EquipmentChecksView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "";
            this.ClientSize = new System.Drawing.Size(784, 601);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlLeft);
            this.Description = "";
            this.Name = "EquipmentChecksView";
            this.Text = "";
            this.Controls.SetChildIndex(this.pnlLeft, 0);
            this.Controls.SetChildIndex(this.pnlClient, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).EndInit();
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeft)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbcMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlClient;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraEditors.PanelControl pnlLeft;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraNavBar.NavBarControl nbcMain;
        private DevExpress.XtraNavBar.NavBarGroup nbgNavigation;
        private DevExpress.XtraNavBar.NavBarItem lnkGeneral;
        private DevExpress.XtraNavBar.NavBarItem lnkChecks;

    }
}
