/*
 * A dialog for editing five kinds of zones: speed, gradient, heart rate, cadence and power. Each
 * kind has its own page, and all five pages share one XPO UnitOfWork. Choosing a link in the
 * navigation bar puts that link's page in the frame, and the page then filters its data by the
 * state of the custom check button. OK or Apply commits the shared session, and any other close
 * reloads the changed objects. The check button appears only while a project is open, and its
 * state is loaded from and saved to the project options.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using DevExpress.Xpo;

#endregion

namespace TomShane.Velratec
{
    internal class ZonesView : DialogView
    {
        /// <summary>
        /// The page now docked in grpFrame, which the check-button handler and the link handler
        /// filter.
        /// </summary>
        private BasePage currentPage;
        /// <summary>
        /// Shared by all five pages, so one CommitChanges saves the edits from every page at once.
        /// </summary>
        private UnitOfWork session = new UnitOfWork();
        private ZonesPage pageHeartRate;
        private ZonesPage pageCadence;
        private ZonesPage pagePower;
        private ZonesPage pageGradient;
        private ZonesPage pageSpeed;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl pnlNavigation;
        private DevExpress.XtraNavBar.NavBarControl nbcMain;
        private DevExpress.XtraNavBar.NavBarGroup nbgZones;
        private DevExpress.XtraEditors.PanelControl pnlClient;
        private DevExpress.XtraNavBar.NavBarItem lnkHeartRate;
        private DevExpress.XtraEditors.PanelControl pnlLeft;
        private DevExpress.XtraNavBar.NavBarItem lnkSpeed;
        private DevExpress.XtraNavBar.NavBarItem lnkPower;
        private DevExpress.XtraNavBar.NavBarItem lnkCadence;
        private DevExpress.XtraNavBar.NavBarItem lnkGradient;
        private DevExpress.XtraEditors.GroupControl grpFrame;

        public ZonesView()
        {
            InitializeComponent();

            pageSpeed = new ZonesPage(session, ZoneType.Speed);
            pageGradient = new ZonesPage(session, ZoneType.Gradient);
            pageHeartRate = new ZonesPage(session, ZoneType.HeartRate);
            pageCadence = new ZonesPage(session, ZoneType.Cadence);
            pagePower = new ZonesPage(session, ZoneType.Power);
  
            // Index 0 of nbgZones.ItemLinks is lnkSpeed, so the speed page is selected first. This
            // must come after the pages are built, because the selection handler shows and filters
            // a page.
            nbgZones.SelectedLinkIndex = 0;

            // Turns a hand cursor over the nav bar back into an arrow, matching
            // HotTrackedItemCursor.
            nbcMain.CursorChanged += (sender, e) =>
            {
                if (Cursor.Current == Cursors.Hand)
                    nbcMain.SetCursor(Cursors.Arrow);
            };

            // Cancel, OK and Apply are always present. The check-button flag is added only when a
            // project is open, and without one the 0 adds nothing to the OR.
            this.Buttons = DialogButtons.Cancel | DialogButtons.Ok | DialogButtons.Apply
                | (Context.CurrentProject == null ? 0 : DialogButtons.CustomCheckButton);
        }

        /// <summary>
        /// Disposes and nulls the pages before the session they use, so a repeated call skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (pageCadence != null)
                {
                    pageCadence.Dispose();
                    pageCadence = null;
                }

                if (pageSpeed != null)
                {
                    pageSpeed.Dispose();
                    pageSpeed = null;
                }

                if (pageHeartRate != null)
                {
                    pageHeartRate.Dispose();
                    pageHeartRate = null;
                }

                if (pagePower != null)
                {
                    pagePower.Dispose();
                    pagePower = null;
                }

                if (pageGradient != null)
                {
                    pageGradient.Dispose();
                    pageGradient = null;
                }

                if (this.session != null)
                {
                    this.session.Dispose();
                    this.session = null;
                }
            }

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Replaces the "-" placeholders set by the designer with localized text.
        /// </summary>
        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();

            this.Text = Strings["View.Title"];
            this.Caption = Strings["View.Caption"];
            this.Description = Strings["View.Description"];

            this.nbgZones.Caption = Strings["NavGroup.Zones"];
            this.lnkCadence.Caption = Strings["NavItem.Cadence"];
            this.lnkGradient.Caption = Strings["NavItem.Gradient"];
            this.lnkHeartRate.Caption = Strings["NavItem.HeartRate"];
            this.lnkPower.Caption = Strings["NavItem.Power"];
            this.lnkSpeed.Caption = Strings["NavItem.Speed"];

            this.CustomCheckButton.Text = Strings["Check.UseDefaultZones"];
        }

        /// <summary>
        /// Selecting the shown page again changes nothing. Earlier pages are only hidden and stay
        /// parented to grpFrame, and the frame caption follows the selected link.
        /// </summary>
        private void ShowPage(BasePage page)
        {
            if (currentPage != page)
            {
                if (currentPage != null)
                    currentPage.Visible = false;

                page.Parent = grpFrame;
                page.Dock = DockStyle.Fill;
                page.Visible = true;

                grpFrame.Text = nbcMain.SelectedLink.Caption;
                currentPage = page;
            }
        }

        #region NavBannControl Event Handlers

        /// <summary>
        /// An unknown item leaves currentPage as it is, and that page is still filtered again.
        /// </summary>
        private void navBarControl1_SelectedLinkChanged(object sender, DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs e)
        {
            if (e.Link.Item == lnkHeartRate)
                ShowPage(pageHeartRate);
            else if (e.Link.Item == lnkCadence)
                ShowPage(pageCadence);
            else if (e.Link.Item == lnkPower)
                ShowPage(pagePower);
            else if (e.Link.Item == lnkGradient)
                ShowPage(pageGradient);
            else if (e.Link.Item == lnkSpeed)
                ShowPage(pageSpeed);

            (currentPage as ZonesPage).FilterData(this.CustomCheckButton.Checked);                
        }

        #endregion

        /// <summary>
        /// OK commits. Any other result reloads the changed objects, so unsaved edits from every
        /// page are discarded.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (DialogResult == DialogResult.OK)
                ApplyChanges();
            else
                session.ReloadChangedObjects();
        }

        /// <summary>
        /// Commits without closing, so a later Cancel reloads only the changes made after this
        /// commit.
        /// </summary>
        protected override void OnApplyButtonClick()
        {
            ApplyChanges();
        }

        private void ApplyChanges()
        {
            session.CommitChanges();
        }

        /// <summary>
        /// Discards the session's uncommitted changes and then filters again, but only the current
        /// page. The other pages are filtered when they are next selected.
        /// </summary>
        protected override void OnCustomCheckButtonClick()
        {
            session.RollbackTransaction();
            (currentPage as ZonesPage).FilterData(this.CustomCheckButton.Checked);
        }

        /// <summary>
        /// The options are read only when a project is open, the only case in which the button
        /// exists.
        /// </summary>
        protected override void OnLoadOptions()
        {
            if (Context.CurrentProject != null)
                CustomCheckButton.Checked = Context.Options.UseDefaultZones;
        }

        /// <summary>
        /// Saves the check state to the project options and persists it, only when a project is
        /// open.
        /// </summary>
        protected override void OnSaveOptions()
        {
            if (Context.CurrentProject != null)
            {
                Context.Options.UseDefaultZones = CustomCheckButton.Checked;
                Context.Options.SaveChanges();
            }
        }

        #region Component Designer Generated Code

        /// <summary>
        /// Sets SelectedLinkIndex to 3, which the constructor overrides with 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlNavigation = new DevExpress.XtraEditors.PanelControl();
            this.nbcMain = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgZones = new DevExpress.XtraNavBar.NavBarGroup();
            this.lnkSpeed = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkGradient = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkHeartRate = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkCadence = new DevExpress.XtraNavBar.NavBarItem();
            this.lnkPower = new DevExpress.XtraNavBar.NavBarItem();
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
            this.pnlNavigation.Size = new System.Drawing.Size(192, 369);
            this.pnlNavigation.TabIndex = 2;
            // 
            // nbcMain
            // 
            this.nbcMain.ActiveGroup = this.nbgZones;
            this.nbcMain.AllowSelectedLink = true;
            this.nbcMain.Appearance.GroupHeader.Options.UseFont = true;
            this.nbcMain.Appearance.GroupHeaderActive.Options.UseFont = true;
            this.nbcMain.Appearance.NavigationPaneHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.nbcMain.Appearance.NavigationPaneHeader.Options.UseFont = true;
            this.nbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nbcMain.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.nbcMain.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgZones});
            this.nbcMain.HotTrackedItemCursor = System.Windows.Forms.Cursors.Arrow;
            this.nbcMain.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.lnkHeartRate,
            this.lnkSpeed,
            this.lnkPower,
            this.lnkCadence,
            this.lnkGradient});
            this.nbcMain.Location = new System.Drawing.Point(2, 4);
            this.nbcMain.Name = "nbcMain";
            this.nbcMain.NavigationPaneMaxVisibleGroups = 0;
            this.nbcMain.OptionsNavPane.ExpandedWidth = 140;
            this.nbcMain.OptionsNavPane.ShowExpandButton = false;
            this.nbcMain.OptionsNavPane.ShowOverflowButton = false;
            this.nbcMain.OptionsNavPane.ShowOverflowPanel = false;
            this.nbcMain.OptionsNavPane.ShowSplitter = false;
            this.nbcMain.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.nbcMain.Size = new System.Drawing.Size(188, 363);
            this.nbcMain.StoreDefaultPaintStyleName = true;
            this.nbcMain.TabIndex = 0;
            this.nbcMain.SelectedLinkChanged += new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler(this.navBarControl1_SelectedLinkChanged);
            // 
            // nbgZones
            // 
            this.nbgZones.Caption = "-";
            this.nbgZones.Expanded = true;
            this.nbgZones.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkSpeed),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkGradient),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkHeartRate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkCadence),
            new DevExpress.XtraNavBar.NavBarItemLink(this.lnkPower)});
            this.nbgZones.Name = "nbgZones";
            this.nbgZones.SelectedLinkIndex = 3;
            // 
            // lnkSpeed
            // 
            this.lnkSpeed.Caption = "-";
            this.lnkSpeed.Name = "lnkSpeed";
            // 
            // lnkGradient
            // 
            this.lnkGradient.Caption = "-";
            this.lnkGradient.Name = "lnkGradient";
            // 
            // lnkHeartRate
            // 
            this.lnkHeartRate.Caption = "-";
            this.lnkHeartRate.Name = "lnkHeartRate";
            // 
            // lnkCadence
            // 
            this.lnkCadence.Caption = "-";
            this.lnkCadence.Name = "lnkCadence";
            // 
            // lnkPower
            // 
            this.lnkPower.Caption = "-";
            this.lnkPower.Name = "lnkPower";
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
            this.pnlClient.Size = new System.Drawing.Size(417, 373);
            this.pnlClient.TabIndex = 3;
            // 
            // grpFrame
            // 
            this.grpFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFrame.Location = new System.Drawing.Point(8, 0);
            this.grpFrame.Name = "grpFrame";
            this.grpFrame.ShowCaption = false;
            this.grpFrame.Size = new System.Drawing.Size(401, 369);
            this.grpFrame.TabIndex = 1;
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
            this.pnlLeft.Size = new System.Drawing.Size(200, 373);
            this.pnlLeft.TabIndex = 1;
            // 
            // ZonesView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "-";
            this.ClientSize = new System.Drawing.Size(617, 489);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlLeft);
            this.Description = "-";
            this.Name = "ZonesView";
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
    }
}
