/*
 * Shows a dialog for editing equipment groups inside a nested unit of work opened on the shared
 * context session. The left grid lists every group. Focusing a row rebinds the name, description
 * and visibility editors to that group and fills the right grid with the group's linked equipment
 * items. New and delete act only on the nested session. Closing with OK or pressing apply commits
 * them to the parent session, and any other close rolls them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    internal class EquipmentGroupsView : DialogView
    {
        /// <summary>
        /// Holds every add, edit and delete made in this dialog until ApplyChanges commits them or
        /// OnClosed rolls them back.
        /// </summary>
        private NestedUnitOfWork session;
        /// <summary>
        /// Loaded with InTransaction criteria evaluation and no criteria, so it lists all groups as
        /// the nested session currently sees them.
        /// </summary>
        private XPCollection<EquipmentGroup> groups;

        private IContainer components;
        private PanelControl pnlClient;
        private ImageCollection imcSmall;
        private PanelControl panelControl2;
        private GroupLabel pnlInfo;
        private TextEditEx txtGroupName;
        private LabelControl lblGroupName;
        private GridControl grdGroups;
        private GridView grvGroups;
        private GridColumn colGroupsName;
        private GridControl grdItems;
        private GridView grvGroupItems;
        private GridColumn colItemsName;
        private GroupLine groupLine2;
        private LabelControl lblItems;
        private MemoEdit txtDescription;
        private LabelControl lblDescription;
        private SimpleButton btnDelete;
        private SimpleButton btnNew;
        private GridColumn colItemsState;
        private RepositoryItemImageComboBox repState;
        private ImageCollection imcStates;
        private GridColumn colGroupsVisible;
        private RepositoryItemImageComboBox repVisible;
        private ImageCollection imcVisible;
        private GridColumn colItemsNextCheck;

        public XPCollection<EquipmentGroup> Groups
        {
            get { return this.groups; }
        }

        public EquipmentGroupsView()
        {
            InitializeComponent();

            // The nested unit of work must exist before the collection on the next line, which
            // loads through it.
            this.session = ((Session)Context.Session).BeginNestedUnitOfWork();
            this.groups = new XPCollection<EquipmentGroup>(PersistentCriteriaEvaluationBehavior.InTransaction, this.session, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The collection is disposed before the session it was created on.
                if (this.groups != null)
                {
                    this.groups.Dispose();
                    this.groups = null;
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

        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();

            this.Text = Strings["View.Title"];
            this.Caption = Strings["View.Caption"];
            this.Description = Strings["View.Description"];

            this.btnNew.Text = Strings["Button.New"];
            this.btnDelete.Text = Strings["Button.Delete"];

            this.pnlInfo.Caption = Strings["Panel.Information"];

            this.lblDescription.Text = Strings["Label.Description", ":"];
            this.lblGroupName.Text = Strings["Label.Name", ":"];
            this.lblItems.Text = Strings["Label.Items", ":"];

            // The {0} is filled by the grid's count summary, so with three rows the footer text
            // ends in " 3".
            this.colItemsName.SummaryItem.DisplayFormat = Strings["Text.Count", ":"] + " {0}";
            this.colGroupsName.SummaryItem.DisplayFormat = Strings["Text.Count", ":"] + " {0}";
        }

        protected override void OnSetupEditors()
        {
            // The third argument is the image index into imcStates, whose images are keyed green,
            // yellow and red in that order.
            this.repState.Items.Add(new ImageComboBoxItem(EquipmentItemState.Active.ToLookupValue(), EquipmentItemState.Active, 0));
            this.repState.Items.Add(new ImageComboBoxItem(EquipmentItemState.Warning.ToLookupValue(), EquipmentItemState.Warning, 1));
            this.repState.Items.Add(new ImageComboBoxItem(EquipmentItemState.Retired.ToLookupValue(), EquipmentItemState.Retired, 2));
            // Only the glyph is shown for visibility: false picks image 0 (closed eye) and true
            // picks image 1 (open eye).
            this.repVisible.Items.Add(new ImageComboBoxItem("", false, 0));
            this.repVisible.Items.Add(new ImageComboBoxItem("", true, 1));

            // The grid is bound here rather than in the constructor, and SyncControls then sets
            // the buttons and editors for whatever row ends up focused.
            this.grdGroups.DataSource = this.groups;

            SyncControls();
        }

        private void BindData(EquipmentGroup group)
        {
            // With a null group nothing is rebound, and SyncControls makes the editors read-only
            // instead.
            if (group != null)
            {
                this.txtGroupName.DataBindings.Clear();
                this.txtGroupName.DataBindings.Add("EditValue", group, "Name");
                this.txtDescription.DataBindings.Clear();
                this.txtDescription.DataBindings.Add("EditValue", group, "Description");
                this.pnlInfo.CheckButton.DataBindings.Clear();
                // OnPropertyChanged writes each toggle straight into the group instead of waiting
                // for the control to validate.
                this.pnlInfo.CheckButton.DataBindings.Add("Checked", group, "VisibleInverted", false, DataSourceUpdateMode.OnPropertyChanged);

                // The items grid gets a list copied at bind time, so it changes only when a group
                // is bound again.
                this.grdItems.DataSource = group.EquipmentLinks.Select(x => x.EquipmentItem).ToList();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Only an OK result keeps the changes; any other result undoes the whole nested
            // transaction.
            if (DialogResult == DialogResult.OK)
                ApplyChanges();
            else
                this.session.RollbackTransaction();
        }

        protected override void OnApplyButtonClick()
        {
            ApplyChanges();
        }

        /// <summary>
        /// Committing a nested unit of work pushes its changes into the parent session.
        /// </summary>
        private void ApplyChanges()
        {
            this.session.CommitChanges();
        }

        private void grvGroups_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            BindData((EquipmentGroup)grvGroups.GetFocusedRow());
        }

        /// <summary>
        /// Pushes values still pending in the bound editors into the focused group before focus
        /// moves away from it.
        /// </summary>
        private void EndCurrentEdit()
        {
            var group = (EquipmentGroup)grvGroups.GetFocusedRow();

            if (group != null)
                this.BindingContext[group].EndCurrentEdit();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Done first so text typed for the previous group is stored before the new row takes
            // focus.
            EndCurrentEdit();

            var group = new EquipmentGroup(this.session);

            // AutoFocusNewRow on grvGroups focuses the added group, which raises FocusedRowChanged
            // and binds the editors to it.
            this.groups.Add(group);

            this.txtGroupName.Focus();

            SyncControls();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var group = (EquipmentGroup)grvGroups.GetFocusedRow();

            if (group != null)
            {
                // The delete takes place only in the nested session, so cancelling the dialog
                // brings the group back.
                group.Delete();

                SyncControls();
            }
        }

        private void SyncControls()
        {
            var group = (EquipmentGroup)grvGroups.GetFocusedRow();

            // Delete depends on the collection holding any group, not on whether a row is focused.
            this.btnDelete.Enabled = this.groups.Count > 0;

            // Both editors become read-only when no group is focused, and the name box is cleared
            // so no stale name shows.
            this.txtGroupName.Properties.ReadOnly = this.txtDescription.Properties.ReadOnly = group == null;

            if (this.txtGroupName.Properties.ReadOnly)
                this.txtGroupName.Text = "";
        }

        private void grvGroupItems_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Replaces the display text of the next-check column, whose cell value is
            // NextCheck.Remaining.
            var item = (EquipmentItem)grvGroupItems.GetRow(e.RowHandle);

            if (item != null && e.Column == colItemsNextCheck)
            {
                // Items with no checks show the "none" text before NextCheck is read.
                if (item.EquipmentChecks.Count == 0)
                {
                    e.DisplayText = Global.Strings["Format.None"];

                    return;
                }

                switch (item.NextCheck.Type)
                {
                    case EquipmentCheckType.Hours: e.DisplayText = string.Format("{0:N0} {1}", e.CellValue, Global.Strings["Format.Hours"]); break;
                    case EquipmentCheckType.Distance: e.DisplayText = string.Format(new DistanceFormatter(true), "{0}", e.CellValue); break;
                    case EquipmentCheckType.Uses: e.DisplayText = string.Format("{0:N0} {1}", e.CellValue, Global.Strings["Format.Uses"]); break;
                    case EquipmentCheckType.Months:

                        // The due date is the purchase date plus NextCheck.Value months, so an
                        // item bought on the 15th with a value of 6 is due on the 15th six months
                        // later. With no purchase date, today is used, which measures a span from
                        // today to today.
                        var date = item.DatePurchased.HasValue ? item.DatePurchased.Value.AddMonths((int)item.NextCheck.Value) : DateTime.Today;

                        e.DisplayText = Helpers.GetMonthsAndDays(DateTime.Today, date);

                        break;
                }
            }
        }

        /// <summary>
        /// Groups sort with the visible ones first, then by name. The items grid has GroupCount 1,
        /// so it groups by its first sort column, State, then orders rows by next check descending
        /// and then by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EquipmentGroupsView));
            this.grdGroups = new GridControl();
            this.grvGroups = new GridView();
            this.colGroupsName = new GridColumn();
            this.colGroupsVisible = new GridColumn();
            this.repVisible = new RepositoryItemImageComboBox();
            this.imcVisible = new ImageCollection(this.components);
            this.panelControl2 = new PanelControl();
            this.btnDelete = new SimpleButton();
            this.btnNew = new SimpleButton();
            this.txtDescription = new MemoEdit();
            this.groupLine2 = new GroupLine();
            this.grdItems = new GridControl();
            this.grvGroupItems = new GridView();
            this.colItemsName = new GridColumn();
            this.colItemsState = new GridColumn();
            this.repState = new RepositoryItemImageComboBox();
            this.imcStates = new ImageCollection(this.components);
            this.colItemsNextCheck = new GridColumn();
            this.pnlInfo = new GroupLabel();
            this.txtGroupName = new TextEditEx();
            this.lblItems = new LabelControl();
            this.lblDescription = new LabelControl();
            this.lblGroupName = new LabelControl();
            this.imcSmall = new ImageCollection(this.components);
            this.pnlClient = new PanelControl();
            ((ISupportInitialize)(this.grdGroups)).BeginInit();
            ((ISupportInitialize)(this.grvGroups)).BeginInit();
            ((ISupportInitialize)(this.repVisible)).BeginInit();
            ((ISupportInitialize)(this.imcVisible)).BeginInit();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((ISupportInitialize)(this.grdItems)).BeginInit();
            ((ISupportInitialize)(this.grvGroupItems)).BeginInit();
            ((ISupportInitialize)(this.repState)).BeginInit();
            ((ISupportInitialize)(this.imcStates)).BeginInit();
            ((ISupportInitialize)(this.txtGroupName.Properties)).BeginInit();
            ((ISupportInitialize)(this.imcSmall)).BeginInit();
            ((ISupportInitialize)(this.pnlClient)).BeginInit();
            this.pnlClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdGroups
            // 
            this.grdGroups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.grdGroups.Location = new Point(16, 16);
            this.grdGroups.MainView = this.grvGroups;
            this.grdGroups.Name = "grdGroups";
            this.grdGroups.RepositoryItems.AddRange(new RepositoryItem[] { this.repVisible });
            this.grdGroups.Size = new Size(256, 420);
            this.grdGroups.TabIndex = 0;
            this.grdGroups.ViewCollection.AddRange(new BaseView[] { this.grvGroups });
            // 
            // grvGroups
            // 
            this.grvGroups.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.grvGroups.Appearance.FooterPanel.TextOptions.HAlignment = HorzAlignment.Near;
            this.grvGroups.Columns.AddRange(new GridColumn[] { this.colGroupsName, this.colGroupsVisible });
            this.grvGroups.CustomizationFormBounds = new Rectangle(776, 450, 216, 178);
            this.grvGroups.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.grvGroups.GridControl = this.grdGroups;
            this.grvGroups.Name = "grvGroups";
            this.grvGroups.OptionsBehavior.AutoExpandAllGroups = true;
            this.grvGroups.OptionsBehavior.Editable = false;
            this.grvGroups.OptionsBehavior.ReadOnly = true;
            this.grvGroups.OptionsCustomization.AllowFilter = false;
            this.grvGroups.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvGroups.OptionsLayout.LayoutVersion = "1";
            this.grvGroups.OptionsMenu.EnableColumnMenu = false;
            this.grvGroups.OptionsMenu.EnableFooterMenu = false;
            this.grvGroups.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvGroups.OptionsMenu.ShowAutoFilterRowItem = false;
            this.grvGroups.OptionsNavigation.AutoFocusNewRow = true;
            this.grvGroups.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvGroups.OptionsView.EnableAppearanceEvenRow = true;
            this.grvGroups.OptionsView.ShowDetailButtons = false;
            this.grvGroups.OptionsView.ShowFooter = true;
            this.grvGroups.OptionsView.ShowGroupPanel = false;
            this.grvGroups.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.grvGroups.OptionsView.ShowIndicator = false;
            this.grvGroups.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.grvGroups.SortInfo.AddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(this.colGroupsVisible, ColumnSortOrder.Descending),
                new GridColumnSortInfo(this.colGroupsName, ColumnSortOrder.Ascending)});
            this.grvGroups.FocusedRowChanged += new FocusedRowChangedEventHandler(this.grvGroups_FocusedRowChanged);
            // 
            // colGroupsName
            // 
            this.colGroupsName.FieldName = "Name";
            this.colGroupsName.Name = "colGroupsName";
            this.colGroupsName.OptionsColumn.AllowEdit = false;
            this.colGroupsName.OptionsColumn.AllowFocus = false;
            this.colGroupsName.OptionsColumn.ReadOnly = true;
            this.colGroupsName.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(SummaryItemType.Count)});
            this.colGroupsName.Visible = true;
            this.colGroupsName.VisibleIndex = 0;
            this.colGroupsName.Width = 222;
            // 
            // colGroupsVisible
            // 
            this.colGroupsVisible.ColumnEdit = this.repVisible;
            this.colGroupsVisible.FieldName = "Visible";
            this.colGroupsVisible.Name = "colGroupsVisible";
            this.colGroupsVisible.OptionsColumn.FixedWidth = true;
            this.colGroupsVisible.OptionsColumn.ShowCaption = false;
            this.colGroupsVisible.SortMode = ColumnSortMode.Value;
            this.colGroupsVisible.Visible = true;
            this.colGroupsVisible.VisibleIndex = 1;
            this.colGroupsVisible.Width = 40;
            // 
            // repVisible
            // 
            this.repVisible.AutoHeight = false;
            this.repVisible.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repVisible.GlyphAlignment = HorzAlignment.Center;
            this.repVisible.Name = "repVisible";
            this.repVisible.SmallImages = this.imcVisible;
            // 
            // imcVisible
            // 
            this.imcVisible.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imcVisible.ImageStream")));
            this.imcVisible.Images.SetKeyName(0, "ClosedEye.png");
            this.imcVisible.Images.SetKeyName(1, "OpenEye.png");
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnDelete);
            this.panelControl2.Controls.Add(this.btnNew);
            this.panelControl2.Controls.Add(this.grdGroups);
            this.panelControl2.Controls.Add(this.txtDescription);
            this.panelControl2.Controls.Add(this.groupLine2);
            this.panelControl2.Controls.Add(this.grdItems);
            this.panelControl2.Controls.Add(this.pnlInfo);
            this.panelControl2.Controls.Add(this.txtGroupName);
            this.panelControl2.Controls.Add(this.lblItems);
            this.panelControl2.Controls.Add(this.lblDescription);
            this.panelControl2.Controls.Add(this.lblGroupName);
            this.panelControl2.Dock = DockStyle.Fill;
            this.panelControl2.Location = new Point(8, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(753, 481);
            this.panelControl2.TabIndex = 5;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.Location = new Point(146, 440);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(126, 24);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnNew.Location = new Point(16, 440);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(126, 24);
            this.btnNew.TabIndex = 1;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDescription.Location = new Point(400, 80);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(336, 64);
            this.txtDescription.TabIndex = 5;
            // 
            // groupLine2
            // 
            this.groupLine2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupLine2.Location = new Point(280, 152);
            this.groupLine2.Name = "groupLine2";
            this.groupLine2.Size = new Size(464, 16);
            this.groupLine2.TabIndex = 24;
            this.groupLine2.TabStop = false;
            // 
            // grdItems
            // 
            this.grdItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdItems.Location = new Point(400, 176);
            this.grdItems.MainView = this.grvGroupItems;
            this.grdItems.Name = "grdItems";
            this.grdItems.RepositoryItems.AddRange(new RepositoryItem[] { this.repState });
            this.grdItems.Size = new Size(336, 288);
            this.grdItems.TabIndex = 6;
            this.grdItems.ViewCollection.AddRange(new BaseView[] { this.grvGroupItems });
            // 
            // grvGroupItems
            // 
            this.grvGroupItems.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.grvGroupItems.Appearance.FooterPanel.TextOptions.HAlignment = HorzAlignment.Near;
            this.grvGroupItems.Columns.AddRange(new GridColumn[] { this.colItemsName, this.colItemsState, this.colItemsNextCheck });
            this.grvGroupItems.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.grvGroupItems.GridControl = this.grdItems;
            this.grvGroupItems.GroupCount = 1;
            this.grvGroupItems.Name = "grvGroupItems";
            this.grvGroupItems.OptionsBehavior.AutoExpandAllGroups = true;
            this.grvGroupItems.OptionsBehavior.Editable = false;
            this.grvGroupItems.OptionsBehavior.ReadOnly = true;
            this.grvGroupItems.OptionsCustomization.AllowFilter = false;
            this.grvGroupItems.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvGroupItems.OptionsLayout.LayoutVersion = "1";
            this.grvGroupItems.OptionsMenu.EnableColumnMenu = false;
            this.grvGroupItems.OptionsMenu.EnableFooterMenu = false;
            this.grvGroupItems.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvGroupItems.OptionsMenu.ShowAddNewSummaryItem = DefaultBoolean.False;
            this.grvGroupItems.OptionsMenu.ShowAutoFilterRowItem = false;
            this.grvGroupItems.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.grvGroupItems.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.grvGroupItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvGroupItems.OptionsView.EnableAppearanceEvenRow = true;
            this.grvGroupItems.OptionsView.ShowDetailButtons = false;
            this.grvGroupItems.OptionsView.ShowFooter = true;
            this.grvGroupItems.OptionsView.ShowGroupPanel = false;
            this.grvGroupItems.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.grvGroupItems.OptionsView.ShowIndicator = false;
            this.grvGroupItems.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.grvGroupItems.SortInfo.AddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(this.colItemsState, ColumnSortOrder.Ascending),
                new GridColumnSortInfo(this.colItemsNextCheck, ColumnSortOrder.Descending),
                new GridColumnSortInfo(this.colItemsName, ColumnSortOrder.Ascending)});
            this.grvGroupItems.CustomDrawCell += new RowCellCustomDrawEventHandler(this.grvGroupItems_CustomDrawCell);
            // 
            // colItemsName
            // 
            this.colItemsName.FieldName = "Name";
            this.colItemsName.Name = "colItemsName";
            this.colItemsName.SortMode = ColumnSortMode.DisplayText;
            this.colItemsName.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(SummaryItemType.Count, "EquipmentItem.Name", "")});
            this.colItemsName.Visible = true;
            this.colItemsName.VisibleIndex = 0;
            this.colItemsName.Width = 254;
            // 
            // colItemsState
            // 
            this.colItemsState.ColumnEdit = this.repState;
            this.colItemsState.FieldName = "State";
            this.colItemsState.Name = "colItemsState";
            this.colItemsState.SortMode = ColumnSortMode.Value;
            this.colItemsState.Width = 64;
            // 
            // repState
            // 
            this.repState.AutoHeight = false;
            this.repState.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repState.Name = "repState";
            this.repState.SmallImages = this.imcStates;
            // 
            // imcStates
            // 
            this.imcStates.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imcStates.ImageStream")));
            this.imcStates.Images.SetKeyName(0, "StateGreen.png");
            this.imcStates.Images.SetKeyName(1, "StateYellow.png");
            this.imcStates.Images.SetKeyName(2, "StateRed.png");
            // 
            // colItemsNextCheck
            // 
            this.colItemsNextCheck.FieldName = "NextCheck.Remaining";
            this.colItemsNextCheck.Name = "colItemsNextCheck";
            this.colItemsNextCheck.OptionsColumn.FixedWidth = true;
            this.colItemsNextCheck.SortMode = ColumnSortMode.Value;
            this.colItemsNextCheck.Visible = true;
            this.colItemsNextCheck.VisibleIndex = 1;
            this.colItemsNextCheck.Width = 96;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlInfo.Caption = "";
            this.pnlInfo.DownImage = ((Image)(resources.GetObject("pnlInfo.DownImage")));
            this.pnlInfo.Location = new Point(288, 16);
            this.pnlInfo.LockButtonVisible = true;
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new Size(456, 20);
            this.pnlInfo.TabIndex = 3;
            this.pnlInfo.TabStop = false;
            this.pnlInfo.UpImage = Properties.Resources.OpenEye;
            // 
            // txtGroupName
            // 
            this.txtGroupName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtGroupName.EditValue = "";
            this.txtGroupName.Location = new Point(400, 48);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Properties.MaxLength = 64;
            this.txtGroupName.Size = new Size(336, 20);
            this.txtGroupName.TabIndex = 4;
            // 
            // lblItems
            // 
            this.lblItems.Location = new Point(296, 176);
            this.lblItems.Name = "lblItems";
            this.lblItems.Size = new Size(4, 13);
            this.lblItems.TabIndex = 5;
            this.lblItems.Text = "-";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(296, 80);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(4, 13);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "-";
            // 
            // lblGroupName
            // 
            this.lblGroupName.Location = new Point(296, 48);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new Size(4, 13);
            this.lblGroupName.TabIndex = 5;
            this.lblGroupName.Text = "-";
            // 
            // imcSmall
            // 
            this.imcSmall.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
            this.imcSmall.Images.SetKeyName(0, "Delete.png");
            this.imcSmall.Images.SetKeyName(1, "New.png");
            // 
            // pnlClient
            // 
            this.pnlClient.Appearance.BackColor = Color.Transparent;
            this.pnlClient.Appearance.Options.UseBackColor = true;
            this.pnlClient.BorderStyle = BorderStyles.NoBorder;
            this.pnlClient.Controls.Add(this.panelControl2);
            this.pnlClient.Dock = DockStyle.Fill;
            this.pnlClient.Location = new Point(0, 80);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
            this.pnlClient.Size = new Size(769, 485);
            this.pnlClient.TabIndex = 3;
            // 
            // EquipmentGroupsView
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "";
            this.ClientSize = new Size(769, 601);
            this.Controls.Add(this.pnlClient);
            this.Description = "";
            this.Name = "EquipmentGroupsView";
            this.Text = "";
            this.Controls.SetChildIndex(this.pnlClient, 0);
            ((ISupportInitialize)(this.grdGroups)).EndInit();
            ((ISupportInitialize)(this.grvGroups)).EndInit();
            ((ISupportInitialize)(this.repVisible)).EndInit();
            ((ISupportInitialize)(this.imcVisible)).EndInit();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((ISupportInitialize)(this.grdItems)).EndInit();
            ((ISupportInitialize)(this.grvGroupItems)).EndInit();
            ((ISupportInitialize)(this.repState)).EndInit();
            ((ISupportInitialize)(this.imcStates)).EndInit();
            ((ISupportInitialize)(this.txtGroupName.Properties)).EndInit();
            ((ISupportInitialize)(this.imcSmall)).EndInit();
            ((ISupportInitialize)(this.pnlClient)).EndInit();
            this.pnlClient.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
