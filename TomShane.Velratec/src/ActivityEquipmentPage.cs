/*
 * Edits which equipment items are linked to an activity, working in the UnitOfWork passed to the
 * base page. When editors are set up, the page fills the state combo, builds lookups of equipment
 * items and visible groups, copies any default equipment links onto the activity, and binds the
 * grid to the activity's links. Picking a group deletes links to items outside that group's
 * non-retired items and adds any that are missing. The Delete key deletes the focused link in the
 * session, and row validation rejects a second link to the same item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using TomShane.Velratec.Model;
using DevExpress.Xpo;

namespace TomShane.Velratec
{
    internal class ActivityEquipmentPage : BasePage
    {
        private Activity activity;
        /// <summary>
        /// Both collections are created by SetupEquipmentLookup and are disposed here with the
        /// page.
        /// </summary>
        private XPCollection<EquipmentGroup> groups;
        private XPCollection<EquipmentItem> items;
        private ImportDefaultValues defaults;

        private IContainer components;
        private DevExpress.XtraGrid.GridControl grdData;
        private DevExpress.XtraGrid.Views.Grid.GridView grvData;
        private GridColumn colItem;
        private RepositoryItemLookUpEdit repItems;
        private DevExpress.XtraEditors.LookUpEdit txtGroups;
        private GridColumn colState;
        private RepositoryItemImageComboBox repState;
        private ImageCollection imcStates;

        public ActivityEquipmentPage(Activity activity, UnitOfWork session, ImportDefaultValues defaults)
            : base(session)
        {
            InitializeComponent();
            this.defaults = defaults;
            this.activity = activity;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The collections stay null if SetupEquipmentLookup never ran, and setting them to
                // null keeps a second Dispose from disposing them again.
                if (this.items != null) { this.items.Dispose(); this.items = null; }
                if (this.groups != null) { this.groups.Dispose(); this.groups = null; }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
            this.colItem.Caption = this.Strings["Column.EquipmentItem"];
            this.grvData.NewItemRowText = this.Strings["Text.SelectEquipmentItem"];
            this.txtGroups.Properties.NullValuePrompt = this.Strings["Text.SelectEquipmentGroup"];
        }

        protected override void OnSetupEditors()
        {
            // Image indexes 0, 1 and 2 match the green, yellow and red images keyed in imcStates.
            this.repState.Items.Add(new ImageComboBoxItem(EquipmentItemState.Active.ToLookupValue(), EquipmentItemState.Active, 0));
            this.repState.Items.Add(new ImageComboBoxItem(EquipmentItemState.Warning.ToLookupValue(), EquipmentItemState.Warning, 1));
            this.repState.Items.Add(new ImageComboBoxItem(EquipmentItemState.Retired.ToLookupValue(), EquipmentItemState.Retired, 2));

            // The item lookup is built before any default links are added, so it sees only the
            // links the activity already has.
            this.SetupEquipmentLookup();
            if (this.defaults != null && this.defaults.Equipment != null)
            {
                // Each default link becomes a new link on the activity, with no check against
                // links already present.
                foreach (EquipmentLink link in this.defaults.Equipment.EquipmentLinks)
                {
                    this.activity.ActivityEquipmentLinks.Add(new ActivityEquipmentLink(this.Session) { Activity = this.activity, EquipmentItem = link.EquipmentItem });
                }
            }
            
            // Binding comes after the defaults are added, so the grid shows them at once.
            this.grdData.DataSource = this.activity.ActivityEquipmentLinks;
        }

        private void grvEquipment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ActivityEquipmentLink link = this.grvData.GetFocusedRow() as ActivityEquipmentLink;
                if (link != null)
                    this.Session.Delete(link);
            }
        }

        private void txtGroups_EditValueChanged(object sender, EventArgs e)
        {
            ActivityEquipmentLink link;

            EquipmentGroup grp = this.txtGroups.EditValue as EquipmentGroup;
            if (grp != null)
            {
                // The loop runs over a copy, because deleting links can change the live
                // collection. Example: links A, B, C and a group holding A, retired B and D delete
                // B and C, then add D.
                this.activity.ActivityEquipmentLinks.ToList<ActivityEquipmentLink>().ForEach(x =>
                {
                    if (!grp.EquipmentLinks.Where(z => z.EquipmentItem.Retired == false).Select(y => y.EquipmentItem).Contains(x.EquipmentItem))
                        this.Session.Delete(x);
                });

                foreach (EquipmentItem item in grp.EquipmentLinks.Where(x => x.EquipmentItem.Retired == false).Select(y => y.EquipmentItem))
                {
                    // Items that are already linked are skipped, so picking the same group twice
                    // adds nothing.
                    if (this.activity.ActivityEquipmentLinks.FirstOrDefault(x => x.EquipmentItem == item) == null)
                    {
                        link = new ActivityEquipmentLink(this.Session);
                        link.Activity = this.activity;
                        link.EquipmentItem = item;
                        this.activity.ActivityEquipmentLinks.Add(link);
                        this.activity.TriggerObjectChanged();
                    }
                }
            }
        }

        private void SetupEquipmentLookup()
        {
            this.items = new XPCollection<EquipmentItem>(PersistentCriteriaEvaluationBehavior.InTransaction, this.Session, null);

            // The union keeps items already linked to the activity, even retired ones, in the
            // list, so their names still show. Items are then de-duplicated and sorted by Name,
            // and "This" binds each entry to the object itself.
            Helpers.SetupLookupEdit(ref this.repItems, this.items.Where(x => x.Retired == false).Union(this.activity.ActivityEquipmentLinks.Select(x => x.EquipmentItem)).Distinct().OrderBy(x => x.Name).ToList(), "This", "Name");
            // The count includes retired items. Seven items give 7 drop-down rows, and thirty give
            // the cap of 19.
            this.repItems.DropDownRows = this.items.Count > 19 ? 19 : this.items.Count;

            // Only groups whose Visible is true can be picked.
            this.groups = new XPCollection<EquipmentGroup>(PersistentCriteriaEvaluationBehavior.InTransaction, this.Session, new BinaryOperator("Visible", true));
            Helpers.SetupLookupEdit(ref this.txtGroups, this.groups.ToList().OrderBy(x => x.Name).ToList(), "This", "Name");
        }

        private void grvData_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            ActivityEquipmentLink link = e.Row as ActivityEquipmentLink;
            // The count includes the row being checked, so exactly 1 means no duplicate, and two
            // rows with the same item give 2 and fail.
            int count = this.activity.ActivityEquipmentLinks.Count(x => x.EquipmentItem == link.EquipmentItem);
            e.ErrorText = this.Strings["Message.EquipmentItemExists"];
            e.Valid = (count == 1);
        }

        private void repItem_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The Plus button commits the editor value and the current row, which runs
            // ValidateRow.
            if (e.Button.Kind == ButtonPredefines.Plus)
            {
                this.grvData.CloseEditor();
                this.grvData.UpdateCurrentRow();
            }
        }

        private void grvData_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // The activity is flagged as changed as soon as a new row is started.
            this.activity.TriggerObjectChanged();
        }

        /// <summary>
        /// Lays out the grid and group picker. With GroupCount 1, the first sort column, state,
        /// groups the rows, and items are sorted inside each group.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivityEquipmentPage));
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            this.grdData = new DevExpress.XtraGrid.GridControl();
            this.grvData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItem = new GridColumn();
            this.repItems = new RepositoryItemLookUpEdit();
            this.colState = new GridColumn();
            this.repState = new RepositoryItemImageComboBox();
            this.imcStates = new ImageCollection(this.components);
            this.txtGroups = new DevExpress.XtraEditors.LookUpEdit();
            ((ISupportInitialize)(this.grdData)).BeginInit();
            ((ISupportInitialize)(this.grvData)).BeginInit();
            ((ISupportInitialize)(this.repItems)).BeginInit();
            ((ISupportInitialize)(this.repState)).BeginInit();
            ((ISupportInitialize)(this.imcStates)).BeginInit();
            ((ISupportInitialize)(this.txtGroups.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grdData
            // 
            this.grdData.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.grdData.Location = new System.Drawing.Point(16, 40);
            this.grdData.MainView = this.grvData;
            this.grdData.Name = "grdData";
            this.grdData.RepositoryItems.AddRange(new RepositoryItem[] { this.repItems, this.repState });
            this.grdData.Size = new System.Drawing.Size(344, 320);
            this.grdData.TabIndex = 1;
            this.grdData.ViewCollection.AddRange(new BaseView[] { this.grvData });
            // 
            // grvData
            // 
            this.grvData.Columns.AddRange(new GridColumn[] { this.colItem, this.colState });
            this.grvData.GridControl = this.grdData;
            this.grvData.GroupCount = 1;
            this.grvData.Name = "grvData";
            this.grvData.OptionsBehavior.AutoExpandAllGroups = true;
            this.grvData.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.grvData.OptionsCustomization.AllowColumnMoving = false;
            this.grvData.OptionsCustomization.AllowColumnResizing = false;
            this.grvData.OptionsCustomization.AllowFilter = false;
            this.grvData.OptionsCustomization.AllowGroup = false;
            this.grvData.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvData.OptionsCustomization.AllowSort = false;
            this.grvData.OptionsLayout.LayoutVersion = "1";
            this.grvData.OptionsMenu.EnableColumnMenu = false;
            this.grvData.OptionsMenu.EnableFooterMenu = false;
            this.grvData.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvData.OptionsMenu.ShowAddNewSummaryItem = DefaultBoolean.False;
            this.grvData.OptionsMenu.ShowAutoFilterRowItem = false;
            this.grvData.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.grvData.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.grvData.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvData.OptionsView.EnableAppearanceEvenRow = true;
            this.grvData.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.grvData.OptionsView.ShowDetailButtons = false;
            this.grvData.OptionsView.ShowGroupPanel = false;
            this.grvData.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.grvData.OptionsView.ShowIndicator = false;
            this.grvData.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.grvData.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            this.grvData.SortInfo.AddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(this.colState, DevExpress.Data.ColumnSortOrder.Ascending),
                new GridColumnSortInfo(this.colItem, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.grvData.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.grvData_InitNewRow);
            this.grvData.ValidateRow += new ValidateRowEventHandler(this.grvData_ValidateRow);
            this.grvData.KeyDown += new KeyEventHandler(this.grvEquipment_KeyDown);
            // 
            // colItem
            // 
            this.colItem.ColumnEdit = this.repItems;
            this.colItem.FieldName = "EquipmentItem!";
            this.colItem.Name = "colItem";
            this.colItem.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            this.colItem.Width = 248;
            // 
            // repItems
            // 
            this.repItems.AutoHeight = false;
            this.repItems.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Plus)});
            this.repItems.Name = "repItems";
            this.repItems.NullText = " ";
            this.repItems.ButtonClick += new ButtonPressedEventHandler(this.repItem_ButtonClick);
            // 
            // colState
            // 
            this.colState.ColumnEdit = this.repState;
            this.colState.FieldName = "EquipmentItem.State";
            this.colState.Name = "colState";
            this.colState.OptionsColumn.AllowEdit = false;
            this.colState.OptionsColumn.ReadOnly = true;
            this.colState.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colState.Visible = true;
            this.colState.VisibleIndex = 1;
            this.colState.Width = 80;
            // 
            // repState
            // 
            this.repState.AutoHeight = false;
            this.repState.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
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
            // txtGroups
            // 
            this.txtGroups.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtGroups.Location = new System.Drawing.Point(16, 16);
            this.txtGroups.Name = "txtGroups";
            this.txtGroups.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Delete, " ", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new KeyShortcut(Keys.None), serializableAppearanceObject1, " ", null, null, true)});
            this.txtGroups.Properties.NullText = " ";
            this.txtGroups.Properties.PopupFormMinSize = new System.Drawing.Size(341, 0);
            this.txtGroups.Properties.PopupWidth = 341;
            this.txtGroups.Size = new System.Drawing.Size(344, 20);
            this.txtGroups.TabIndex = 0;
            this.txtGroups.EditValueChanged += new EventHandler(this.txtGroups_EditValueChanged);
            // 
            // ActivityEquipmentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtGroups);
            this.Controls.Add(this.grdData);
            this.Name = "ActivityEquipmentPage";
            this.Size = new System.Drawing.Size(376, 376);
            ((ISupportInitialize)(this.grdData)).EndInit();
            ((ISupportInitialize)(this.grvData)).EndInit();
            ((ISupportInitialize)(this.repItems)).EndInit();
            ((ISupportInitialize)(this.repState)).EndInit();
            ((ISupportInitialize)(this.imcStates)).EndInit();
            ((ISupportInitialize)(this.txtGroups.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
