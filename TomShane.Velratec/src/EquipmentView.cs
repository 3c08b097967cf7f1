/*
 * Shows every equipment item of the shared data session in a read-only, multi-select ribbon grid,
 * and opens dialogs to add, edit, delete, check and group the items. OnSetupEditors binds the grid
 * to the items collection, sets its formats and loads its saved layout. Dispose saves that layout
 * under the same "EquipmentView.Grid" key. Selection changes run SyncControls, which enables the
 * buttons shared by the ribbon and the context menu. grvMain_CustomDrawCell writes the text of the
 * next-check column, and items created in a dialog's nested unit of work are mapped to the parent
 * session before they join the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using TomShane.Velratec.Model;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Docking;

namespace TomShane.Velratec
{
	internal class EquipmentView : DocumentView
	{
		private IContainer components;

		private DocumentRibbon rbcMain;

		private RibbonStatusBar stbMain;

		private RibbonPage rbpEquipment;

		private RibbonPageGroup rbgItem;

		private DevExpress.Utils.ImageCollection imcSmall;

		private DevExpress.Utils.ImageCollection imcLarge;

		private GridControlEx grdData;

		private GridViewEx grvData;

		private DevExpress.XtraGrid.Columns.GridColumn colName;

		private DevExpress.XtraGrid.Columns.GridColumn colImage;

		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repImage;

		private DevExpress.XtraGrid.Columns.GridColumn colState;

		private BarButtonItem bmiEditItem;

		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repState;

		private DevExpress.Utils.ImageCollection imcStates;

		private DevExpress.XtraGrid.Columns.GridColumn colCategory;

		private BarButtonItem bmiNewItem;

		private BarButtonItem bmiDeleteItem;

		private BarButtonItem bmiGroups;

		private GridColumn colCurrentDistance;

		private GridColumn colCurrentHours;

		private GridColumn colCurrentMonths;

		private GridColumn colCurrentUses;

		private GridColumn colGroups;

		private GridColumn colPurchased;

		private GridColumn colPrice;

		private GridColumn colType;

		private BarButtonItem bmiRefresh;

		private RibbonPageGroup rbgView;

		private GridColumn colBrand;

		private GridColumn colWeight;

		private GridColumn colStore;

		private GridColumn colNextCheck;

		private BarButtonItem bmiChecks;

		private GridColumn colChecks;

		private PopupMenu mnuContext;

		private GridColumn colModel;

		private GridColumn colRetired;

		private BarSubItem bmiViews;

		public EquipmentModule Module
		{
			get
			{
				return base.Module as EquipmentModule;
			}
		}

        /// <summary>
        /// The null criteria loads every EquipmentItem of Context.Session. InTransaction evaluation
        /// makes the collection include objects the session has added, changed or deleted but not
        /// yet committed.
        /// </summary>
        private XPCollection<EquipmentItem> items = new XPCollection<EquipmentItem>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, null);

		public EquipmentView()
		{
			this.InitializeComponent();
			// Puts the equipment page into the ribbon's default category after the designer code
			// has built it.
			this.rbcMain.DefaultCategory.Pages.Add(this.rbpEquipment);
		}

		protected override void Dispose(bool disposing)
		{
			// Setting items to null below makes this block run only once. The layout is saved
			// before the bound collection is disposed.
			if (disposing && this.items != null)
			{
				LayoutData.SaveState(null, "EquipmentView.Grid", this.grvData);
				this.items.Dispose();
				this.items = null;
			}
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		public override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			base.Text = base.Strings["View.Title"];
			this.rbpEquipment.Text = base.Strings["RibbonPage.Equipment"];
			this.rbgItem.Text = base.Strings["RibbonGroup.Item"];
			this.rbgView.Text = base.Strings["RibbonGroup.View"];
			this.bmiDeleteItem.Caption = base.Strings["Button.Delete"];
			this.bmiEditItem.Caption = base.Strings["Button.Edit"];
			this.bmiGroups.Caption = base.Strings["Button.Groups"];
			this.bmiChecks.Caption = base.Strings["Button.Checks"];
			this.bmiNewItem.Caption = base.Strings["Button.New"];
			this.bmiRefresh.Caption = base.Strings["Button.Refresh"];
			this.mnuContext.MenuCaption = base.Strings["Menu.Context"];
		}

		protected override void OnLoadOptions()
		{
			base.OnLoadOptions();
		}

		protected override void OnSaveOptions()
		{
			base.OnSaveOptions();
			// Commits the shared options once the base class has saved its own.
			Context.Options.SaveChanges();
		}

		protected override void OnLoadLayout()
		{
			base.OnLoadLayout();
			// Hands the Views submenu and the grid to ViewManager under the same key that
			// LayoutData uses for this grid.
			ViewManager.SetupViews("EquipmentView.Grid", this.bmiViews, this.grvData, null);
		}

		protected override void OnSaveLayout()
		{
			base.OnSaveLayout();
		}

		protected override void OnSetupEditors()
		{
			// Group summary 0 counts Name and summary 1 sums Price. Their formats open and close
			// one parenthesis, so a group of 12 items costing 340 reads as "(12 <items text>
			// 340.00)" in the current currency format.
			this.grvData.GroupSummary[0].DisplayFormat = "({0:N0} " + Global.Strings["Format.Items"];
			this.grvData.GroupSummary[1].DisplayFormat = "{0:c})";
			// The image indexes 0, 1 and 2 match the green, yellow and red keys of imcStates,
			// which repState uses as its images.
			this.repState.Items.Add(new ImageComboBoxItem(EquipmentItemState.Active.ToLookupValue(), EquipmentItemState.Active, 0));
			this.repState.Items.Add(new ImageComboBoxItem(EquipmentItemState.Warning.ToLookupValue(), EquipmentItemState.Warning, 1));
			this.repState.Items.Add(new ImageComboBoxItem(EquipmentItemState.Retired.ToLookupValue(), EquipmentItemState.Retired, 2));
			this.colCurrentDistance.DisplayFormat.Format = new DistanceFormatter(true);
			this.colCurrentHours.DisplayFormat.FormatString = "{0:N0} " + Global.Strings["Format.Hours"];
			this.colCurrentMonths.DisplayFormat.FormatString = "{0:N0} " + Global.Strings["Format.Months"];
			this.colCurrentUses.DisplayFormat.FormatString = "{0:N0} " + Global.Strings["Format.Uses"];
			// One WeightFormatter instance serves both the cells and the footer sum.
			this.colWeight.SummaryItem.Format = (this.colWeight.DisplayFormat.Format = new WeightFormatter(true));
			// Formats are set before the data is bound. The saved layout is then applied and
			// SyncControls sets the first button states.
			this.grdData.DataSource = this.items;
			this.grvData.CustomDrawCell += grvMain_CustomDrawCell;
			LayoutData.LoadState(null, "EquipmentView.Grid", this.grvData);
			this.SyncControls();
		}

		private void bmiEditItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.EditItem();
		}

		private void EditItem()
		{
			// A group row or an empty grid yields null, so no dialog opens.
			EquipmentItem equipmentItem = (EquipmentItem)this.grvData.GetFocusedRow();
			if (equipmentItem != null)
			{
				using (EquipmentItemView equipmentItemView = new EquipmentItemView(equipmentItem))
				{
					equipmentItemView.ShowDialog(this);
				}
			}
		}

		private void bmiNewItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (EquipmentItemView equipmentItemView = new EquipmentItemView(null))
			{
				if (equipmentItemView.ShowDialog(this) == DialogResult.OK)
				{
                    // The dialog works in a nested unit of work, so its new item is mapped to the
                    // parent-session object before it is added. This runs only when the dialog
                    // returns OK.
                    EquipmentItem parentObject = (equipmentItemView.Item.Session as NestedUnitOfWork).GetParentObject<EquipmentItem>(equipmentItemView.Item);
					parentObject.TriggerObjectChanged();
					this.items.Add(parentObject);
				}
			}
		}

		private void bmiDeleteItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (XtraMessageBox.Show(this, this.Strings["Message.ConfirmDelete"], Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				// All selected rows are gathered before any Delete call, so deletions that reshape
				// the grid can't shift handles still being read. Group rows give null and are
				// skipped.
				int[] selectedRows = this.grvData.GetSelectedRows();
				List<EquipmentItem> list = new List<EquipmentItem>();
				int[] array = selectedRows;
				for (int i = 0; i < array.Length; i++)
				{
					int rowHandle = array[i];
					EquipmentItem equipmentItem = (EquipmentItem)this.grvData.GetRow(rowHandle);
					if (equipmentItem != null)
					{
						list.Add(equipmentItem);
					}
				}
				foreach (EquipmentItem current in list)
				{
					current.Delete();
				}
			}
		}

		private void bmiGroups_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (EquipmentGroupsView equipmentGroupsView = new EquipmentGroupsView())
			{
				if (equipmentGroupsView.ShowDialog(this) == DialogResult.OK)
				{
					// Looks for the first group whose parent-session copy is waiting to be saved.
					// It raises one change notification for that group and then stops, so each OK
					// gives at most one notification.
					foreach (EquipmentGroup current in equipmentGroupsView.Groups)
					{
						EquipmentGroup parentObject = (equipmentGroupsView.Groups.Session as NestedUnitOfWork).GetParentObject<EquipmentGroup>(current);
						if (Context.Session.IsObjectToSave(parentObject))
						{
							parentObject.TriggerObjectChanged();
							break;
						}
					}
				}
			}
		}

		public void RefreshData()
		{
			this.grvData.RefreshData();
		}

		private void grvMain_DoubleClick(object sender, EventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = this.grvData.CalcHitInfo((e as MouseEventArgs).Location);
			// Only a left double-click on a data row opens the editor. Group rows have negative
			// handles and are excluded.
			if (gridHitInfo.InRow && gridHitInfo.RowHandle >= 0 && (e as MouseEventArgs).Button == MouseButtons.Left)
			{
				this.EditItem();
			}
		}

		private void grvMain_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			EquipmentItem equipmentItem = (EquipmentItem)this.grvData.GetRow(e.RowHandle);
			if (equipmentItem != null)
			{
				// Only the next-check column is redrawn here, and its cell value is
				// NextCheck.Remaining. An item with no checks shows the "none" text.
				if (e.Column == this.colNextCheck)
				{
					if (equipmentItem.EquipmentChecks.Count == 0)
					{
						e.DisplayText = Global.Strings["Format.None"];
						return;
					}
					switch (equipmentItem.NextCheck.Type)
					{
					case EquipmentCheckType.Months:
					{
						// The due date is the purchase date plus NextCheck.Value months, with the
						// value truncated to int. For example, a value of 12 gives a date one year
						// after purchase. Without a purchase date the due date is today, so the
						// span shown is empty.
						DateTime b = equipmentItem.DatePurchased.HasValue ? equipmentItem.DatePurchased.Value.AddMonths((int)equipmentItem.NextCheck.Value) : DateTime.Today;
						e.DisplayText = Helpers.GetMonthsAndDays(new DateTime?(DateTime.Today), new DateTime?(b));
						return;
					}
					case EquipmentCheckType.Distance:
						e.DisplayText = string.Format(new DistanceFormatter(true), "{0}", new object[]
						{
							e.CellValue
						});
						return;
					case EquipmentCheckType.Hours:
						e.DisplayText = string.Format("{0:N0} {1}", e.CellValue, Global.Strings["Format.Hours"]);
						return;
					case EquipmentCheckType.Uses:
						e.DisplayText = string.Format("{0:N0} {1}", e.CellValue, Global.Strings["Format.Uses"]);
						return;
					// Other check types keep the grid's default text.
					default:
						return;
					}
				}
			}
		}

		private void bmiRefresh_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Reloading goes through the module, not the grid, so that module code decides what
			// this refresh rebuilds.
			this.Module.Refresh(RefreshReason.SelfRefresh);
		}

		private void bmiChecks_ItemClick(object sender, ItemClickEventArgs e)
		{
			EquipmentItem equipmentItem = (EquipmentItem)this.grvData.GetFocusedRow();
			if (equipmentItem != null)
			{
				using (EquipmentChecksView equipmentChecksView = new EquipmentChecksView(equipmentItem))
				{
					equipmentChecksView.ShowDialog(this);
				}
			}
		}

		private void grvData_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			this.SyncControls();
		}

		private void grvData_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			if (e.MenuType == GridMenuType.Row)
			{
				// The grid's own row menu is always suppressed. The custom menu opens only over a
				// data row, which is focused first so that Edit and Checks act on the row under
				// the mouse.
				e.Allow = false;
				GridView gridView = (GridView)sender;
				DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = gridView.CalcHitInfo(e.Point);
				if (gridHitInfo.InRow && gridHitInfo.RowHandle >= 0)
				{
					gridView.FocusedRowHandle = gridHitInfo.RowHandle;
					this.mnuContext.ShowPopup(this.grdData.PointToScreen(gridHitInfo.HitPoint));
				}
			}
		}

		private void SyncControls()
		{
			EquipmentItem equipmentItem = (EquipmentItem)this.grvData.GetFocusedRow();
			// Edit, Checks and Groups need a focused item and exactly one selected row. Delete
			// needs only a focused item, because it acts on every selected row. With three rows
			// selected, only New and Delete stay enabled.
			bool flag = this.grvData.SelectedRowsCount == 1;
			this.bmiGroups.Enabled = (this.bmiChecks.Enabled = (this.bmiEditItem.Enabled = (equipmentItem != null && flag)));
			this.bmiDeleteItem.Enabled = (equipmentItem != null);
		}

		/// <summary>
		/// The grid sorts by State ascending, CheckCount descending and NextCheck.Remaining
		/// ascending. GroupCount 1 groups the rows by the first sort column, State. The context
		/// menu links the same button items as the ribbon, so SyncControls updates both.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EquipmentView));
			this.rbcMain = new DocumentRibbon();
			this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
			this.bmiEditItem = new BarButtonItem();
			this.bmiNewItem = new BarButtonItem();
			this.bmiDeleteItem = new BarButtonItem();
			this.bmiGroups = new BarButtonItem();
			this.bmiRefresh = new BarButtonItem();
			this.bmiChecks = new BarButtonItem();
			this.bmiViews = new BarSubItem();
			this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
			this.rbpEquipment = new RibbonPage();
			this.rbgItem = new RibbonPageGroup();
			this.rbgView = new RibbonPageGroup();
			this.stbMain = new RibbonStatusBar();
			this.grdData = new GridControlEx();
			this.grvData = new GridViewEx();
			this.colName = new GridColumn();
			this.colImage = new GridColumn();
			this.repImage = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.colState = new GridColumn();
			this.repState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imcStates = new DevExpress.Utils.ImageCollection(this.components);
			this.colCategory = new GridColumn();
			this.colCurrentDistance = new GridColumn();
			this.colCurrentHours = new GridColumn();
			this.colCurrentMonths = new GridColumn();
			this.colCurrentUses = new GridColumn();
			this.colGroups = new GridColumn();
			this.colPurchased = new GridColumn();
			this.colPrice = new GridColumn();
			this.colType = new GridColumn();
			this.colBrand = new GridColumn();
			this.colWeight = new GridColumn();
			this.colStore = new GridColumn();
			this.colNextCheck = new GridColumn();
			this.colChecks = new GridColumn();
			this.colModel = new GridColumn();
			this.colRetired = new GridColumn();
			this.mnuContext = new PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)this.rbcMain).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.imcSmall).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.imcLarge).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.grdData).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.grvData).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.repImage).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.repState).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.imcStates).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mnuContext).BeginInit();
			base.SuspendLayout();
			this.rbcMain.ApplicationButtonText = null;
			this.rbcMain.AutoSizeItems = true;
			this.rbcMain.ExpandCollapseItem.Id = 0;
			this.rbcMain.ExpandCollapseItem.Name = " ";
			this.rbcMain.Images = this.imcSmall;
			this.rbcMain.Items.AddRange(new BarItem[]
			{
				this.rbcMain.ExpandCollapseItem,
				this.bmiEditItem,
				this.bmiNewItem,
				this.bmiDeleteItem,
				this.bmiGroups,
				this.bmiRefresh,
				this.bmiChecks,
				this.bmiViews
			});
			this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
			this.rbcMain.LargeImages = this.imcLarge;
			this.rbcMain.Location = new Point(0, 0);
			this.rbcMain.MaxItemId = 12;
			this.rbcMain.Name = "rbcMain";
			this.rbcMain.Pages.AddRange(new RibbonPage[]
			{
				this.rbpEquipment
			});
			this.rbcMain.RibbonStyle = RibbonControlStyle.Office2010;
			this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			this.rbcMain.ShowToolbarCustomizeItem = false;
			this.rbcMain.Size = new Size(780, 144);
			this.rbcMain.StatusBar = this.stbMain;
			this.rbcMain.Toolbar.ShowCustomizeItem = false;
			this.rbcMain.TransparentEditors = true;
			this.imcSmall.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imcSmall.ImageStream");
			this.imcSmall.Images.SetKeyName(0, "NewItem.png");
			this.imcSmall.Images.SetKeyName(1, "EditItem.png");
			this.imcSmall.Images.SetKeyName(2, "DeleteItem.png");
			this.imcSmall.Images.SetKeyName(3, "Groups.png");
			this.imcSmall.Images.SetKeyName(4, "Refresh.png");
			this.imcSmall.Images.SetKeyName(5, "Checks.png");
			this.bmiEditItem.Id = 5;
			this.bmiEditItem.ImageIndex = 1;
			this.bmiEditItem.LargeImageIndex = 1;
			this.bmiEditItem.Name = "bmiEditItem";
			this.bmiEditItem.RibbonStyle = RibbonItemStyles.SmallWithText;
			this.bmiEditItem.ItemClick += this.bmiEditItem_ItemClick;
			this.bmiNewItem.Id = 6;
			this.bmiNewItem.ImageIndex = 0;
			this.bmiNewItem.LargeImageIndex = 0;
			this.bmiNewItem.Name = "bmiNewItem";
			this.bmiNewItem.ItemClick += this.bmiNewItem_ItemClick;
			this.bmiDeleteItem.Id = 7;
			this.bmiDeleteItem.ImageIndex = 2;
			this.bmiDeleteItem.LargeImageIndex = 2;
			this.bmiDeleteItem.Name = "bmiDeleteItem";
			this.bmiDeleteItem.RibbonStyle = RibbonItemStyles.SmallWithText;
			this.bmiDeleteItem.ItemClick += this.bmiDeleteItem_ItemClick;
			this.bmiGroups.Id = 8;
			this.bmiGroups.ImageIndex = 3;
			this.bmiGroups.LargeImageIndex = 3;
			this.bmiGroups.Name = "bmiGroups";
			this.bmiGroups.ItemClick += this.bmiGroups_ItemClick;
			this.bmiRefresh.Id = 9;
			this.bmiRefresh.ImageIndex = 4;
			this.bmiRefresh.LargeImageIndex = 4;
			this.bmiRefresh.Name = "bmiRefresh";
			this.bmiRefresh.ItemClick += this.bmiRefresh_ItemClick;
			this.bmiChecks.Id = 10;
			this.bmiChecks.ImageIndex = 5;
			this.bmiChecks.LargeImageIndex = 5;
			this.bmiChecks.Name = "bmiChecks";
			this.bmiChecks.ItemClick += this.bmiChecks_ItemClick;
			this.bmiViews.Id = 11;
			this.bmiViews.Name = "bmiViews";
			this.imcLarge.ImageSize = new Size(32, 32);
			this.imcLarge.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imcLarge.ImageStream");
			this.imcLarge.Images.SetKeyName(0, "NewItem_.png");
			this.imcLarge.Images.SetKeyName(1, "EditItem_.png");
			this.imcLarge.Images.SetKeyName(2, "DeleteItem_.png");
            this.imcLarge.Images.SetKeyName(3, "Groups_.png");
            this.imcLarge.Images.SetKeyName(4, "Refresh_.png");
            this.imcLarge.Images.SetKeyName(5, "Checks_.png");
			this.rbpEquipment.Groups.AddRange(new RibbonPageGroup[]
			{
				this.rbgItem,
				this.rbgView
			});
			this.rbpEquipment.Name = "rbpEquipment";
			this.rbgItem.ItemLinks.Add(this.bmiNewItem);
			this.rbgItem.ItemLinks.Add(this.bmiEditItem);
			this.rbgItem.ItemLinks.Add(this.bmiDeleteItem);
			this.rbgItem.ItemLinks.Add(this.bmiChecks, true);
			this.rbgItem.ItemLinks.Add(this.bmiGroups);
			this.rbgItem.Name = "rbgItem";
			this.rbgItem.ShowCaptionButton = false;
			this.rbgView.ItemLinks.Add(this.bmiViews);
			this.rbgView.ItemLinks.Add(this.bmiRefresh, true);
			this.rbgView.Name = "rbgView";
			this.rbgView.ShowCaptionButton = false;
			this.stbMain.Location = new Point(0, 478);
			this.stbMain.Name = "stbMain";
			this.stbMain.Ribbon = this.rbcMain;
			this.stbMain.Size = new Size(780, 31);
			this.grdData.Dock = DockStyle.Fill;
			this.grdData.Location = new Point(0, 144);
			this.grdData.MainView = this.grvData;
			this.grdData.MenuManager = this.rbcMain;
			this.grdData.Name = "grdData";
			this.grdData.RepositoryItems.AddRange(new RepositoryItem[]
			{
				this.repImage,
				this.repState
			});
			this.grdData.Size = new Size(780, 334);
			this.grdData.TabIndex = 2;
			this.grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.grvData
			});
			this.grvData.BorderStyle = BorderStyles.NoBorder;
			this.grvData.Columns.AddRange(new GridColumn[]
			{
				this.colName,
				this.colImage,
				this.colState,
				this.colCategory,
				this.colCurrentDistance,
				this.colCurrentHours,
				this.colCurrentMonths,
				this.colCurrentUses,
				this.colGroups,
				this.colPurchased,
				this.colPrice,
				this.colType,
				this.colBrand,
				this.colWeight,
				this.colStore,
				this.colNextCheck,
				this.colChecks,
				this.colModel,
				this.colRetired
			});
			this.grvData.CustomizationFormBounds = new Rectangle(965, 470, 216, 351);
			this.grvData.FocusRectStyle = DrawFocusRectStyle.CellFocus;
			this.grvData.GridControl = this.grdData;
			this.grvData.GroupCount = 1;
			this.grvData.GroupSummary.AddRange(new GridSummaryItem[]
			{
				new GridGroupSummaryItem(SummaryItemType.Count, "Name", null, ""),
				new GridGroupSummaryItem(SummaryItemType.Sum, "Price", null, "")
			});
			this.grvData.Name = "grvData";
			this.grvData.OptionsBehavior.AllowIncrementalSearch = true;
			this.grvData.OptionsBehavior.Editable = false;
			this.grvData.OptionsBehavior.ReadOnly = true;
			this.grvData.OptionsLayout.LayoutVersion = "1";
			this.grvData.OptionsMenu.EnableFooterMenu = false;
			this.grvData.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.grvData.OptionsSelection.MultiSelect = true;
			this.grvData.OptionsView.EnableAppearanceEvenRow = true;
			this.grvData.OptionsView.RowAutoHeight = true;
			this.grvData.OptionsView.ShowAutoFilterRow = true;
			this.grvData.OptionsView.ShowDetailButtons = false;
			this.grvData.OptionsView.ShowFooter = true;
			this.grvData.OptionsView.ShowGroupPanel = false;
			this.grvData.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
			this.grvData.OptionsView.ShowIndicator = false;
			this.grvData.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.grvData.SortInfo.AddRange(new GridColumnSortInfo[]
			{
				new GridColumnSortInfo(this.colState, ColumnSortOrder.Ascending),
				new GridColumnSortInfo(this.colChecks, ColumnSortOrder.Descending),
				new GridColumnSortInfo(this.colNextCheck, ColumnSortOrder.Ascending)
			});
			this.grvData.CustomDrawCell += this.grvMain_CustomDrawCell;
			this.grvData.PopupMenuShowing += this.grvData_PopupMenuShowing;
			this.grvData.SelectionChanged += this.grvData_SelectionChanged;
			this.grvData.DoubleClick += this.grvMain_DoubleClick;
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.Summary.AddRange(new GridSummaryItem[]
			{
				new GridColumnSummaryItem(SummaryItemType.Count)
			});
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			this.colName.Width = 256;
			this.colImage.ColumnEdit = this.repImage;
			this.colImage.FieldName = "Image";
			this.colImage.Name = "colImage";
			this.colImage.OptionsColumn.FixedWidth = true;
			this.colImage.OptionsFilter.AllowAutoFilter = false;
			this.colImage.OptionsFilter.AllowFilter = false;
			this.colImage.Width = 64;
			this.repImage.CustomHeight = 64;
			this.repImage.Name = "repImage";
			this.repImage.NullText = " ";
			this.repImage.PictureAlignment = ContentAlignment.MiddleLeft;
			this.repImage.PictureInterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			this.repImage.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
			this.repImage.ShowMenu = false;
			this.repImage.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
			this.colState.ColumnEdit = this.repState;
			this.colState.FieldName = "State";
			this.colState.Name = "colState";
			this.colState.OptionsColumn.FixedWidth = true;
			this.colState.SortMode = ColumnSortMode.Value;
			this.colState.Width = 80;
			this.repState.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.repState.Name = "repState";
			this.repState.SmallImages = this.imcStates;
			this.imcStates.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imcStates.ImageStream");
			this.imcStates.Images.SetKeyName(0, "StateGreen.png");
			this.imcStates.Images.SetKeyName(1, "StateYellow.png");
			this.imcStates.Images.SetKeyName(2, "StateRed.png");
			this.colCategory.AppearanceCell.Options.UseTextOptions = true;
			this.colCategory.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.colCategory.FieldName = "Category";
			this.colCategory.Name = "colCategory";
			this.colCategory.SortMode = ColumnSortMode.DisplayText;
			this.colCurrentDistance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colCurrentDistance.FieldName = "CurrentDistance";
			this.colCurrentDistance.Name = "colCurrentDistance";
			this.colCurrentDistance.OptionsFilter.AllowAutoFilter = false;
			this.colCurrentDistance.OptionsFilter.AllowFilter = false;
			this.colCurrentDistance.SortMode = ColumnSortMode.Value;
			this.colCurrentDistance.Width = 90;
			this.colCurrentHours.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colCurrentHours.FieldName = "CurrentHours";
			this.colCurrentHours.Name = "colCurrentHours";
			this.colCurrentHours.OptionsFilter.AllowAutoFilter = false;
			this.colCurrentHours.OptionsFilter.AllowFilter = false;
			this.colCurrentHours.SortMode = ColumnSortMode.Value;
			this.colCurrentHours.Width = 77;
			this.colCurrentMonths.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colCurrentMonths.FieldName = "CurrentMonths";
			this.colCurrentMonths.Name = "colCurrentMonths";
			this.colCurrentMonths.OptionsFilter.AllowAutoFilter = false;
			this.colCurrentMonths.OptionsFilter.AllowFilter = false;
			this.colCurrentMonths.SortMode = ColumnSortMode.Value;
			this.colCurrentMonths.Width = 84;
			this.colCurrentUses.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colCurrentUses.FieldName = "CurrentUses";
			this.colCurrentUses.Name = "colCurrentUses";
			this.colCurrentUses.OptionsFilter.AllowAutoFilter = false;
			this.colCurrentUses.OptionsFilter.AllowFilter = false;
			this.colCurrentUses.SortMode = ColumnSortMode.Value;
			this.colGroups.FieldName = "Groups";
			this.colGroups.Name = "colGroups";
			this.colGroups.SortMode = ColumnSortMode.DisplayText;
			this.colPurchased.FieldName = "DatePurchased";
			this.colPurchased.Name = "colPurchased";
			this.colPurchased.Visible = true;
			this.colPurchased.VisibleIndex = 2;
			this.colPurchased.Width = 96;
			this.colPrice.DisplayFormat.FormatString = "{0:c}";
			this.colPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colPrice.FieldName = "Price";
			this.colPrice.Name = "colPrice";
			this.colPrice.Summary.AddRange(new GridSummaryItem[]
			{
				new GridColumnSummaryItem(SummaryItemType.Sum, "Price", "{0:c}")
			});
			this.colPrice.Visible = true;
			this.colPrice.VisibleIndex = 3;
			this.colPrice.Width = 96;
			this.colType.FieldName = "Type";
			this.colType.Name = "colType";
			this.colType.Visible = true;
			this.colType.VisibleIndex = 1;
			this.colType.Width = 96;
			this.colBrand.FieldName = "Brand";
			this.colBrand.Name = "colBrand";
			this.colWeight.FieldName = "Weight";
			this.colWeight.Name = "colWeight";
			this.colWeight.OptionsFilter.AllowAutoFilter = false;
			this.colWeight.OptionsFilter.AllowFilter = false;
			this.colWeight.Summary.AddRange(new GridSummaryItem[]
			{
				new GridColumnSummaryItem(SummaryItemType.Sum)
			});
			this.colStore.FieldName = "Store";
			this.colStore.Name = "colStore";
			this.colNextCheck.FieldName = "NextCheck.Remaining";
			this.colNextCheck.Name = "colNextCheck";
			this.colNextCheck.OptionsFilter.AllowAutoFilter = false;
			this.colNextCheck.OptionsFilter.AllowFilter = false;
			this.colNextCheck.SortMode = ColumnSortMode.Value;
			this.colNextCheck.Visible = true;
			this.colNextCheck.VisibleIndex = 5;
			this.colNextCheck.Width = 128;
			this.colChecks.FieldName = "CheckCount";
			this.colChecks.Name = "colChecks";
			this.colChecks.Visible = true;
			this.colChecks.VisibleIndex = 4;
			this.colModel.FieldName = "Model";
			this.colModel.Name = "colModel";
			this.colRetired.FieldName = "DateRetired";
			this.colRetired.Name = "colRetired";
			this.mnuContext.ItemLinks.Add(this.bmiNewItem);
			this.mnuContext.ItemLinks.Add(this.bmiEditItem);
			this.mnuContext.ItemLinks.Add(this.bmiDeleteItem);
			this.mnuContext.ItemLinks.Add(this.bmiChecks, true);
			this.mnuContext.ItemLinks.Add(this.bmiGroups);
			this.mnuContext.Name = "mnuContext";
			this.mnuContext.Ribbon = this.rbcMain;
			this.mnuContext.ShowCaption = true;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(780, 509);
			base.Controls.Add(this.grdData);
			base.Controls.Add(this.stbMain);
			base.Controls.Add(this.rbcMain);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "EquipmentView";
			base.Ribbon = this.rbcMain;
			base.StatusBar = this.stbMain;
			this.Text = "";
			((System.ComponentModel.ISupportInitialize)this.rbcMain).EndInit();
			((System.ComponentModel.ISupportInitialize)this.imcSmall).EndInit();
			((System.ComponentModel.ISupportInitialize)this.imcLarge).EndInit();
			((System.ComponentModel.ISupportInitialize)this.grdData).EndInit();
			((System.ComponentModel.ISupportInitialize)this.grvData).EndInit();
			((System.ComponentModel.ISupportInitialize)this.repImage).EndInit();
			((System.ComponentModel.ISupportInitialize)this.repState).EndInit();
			((System.ComponentModel.ISupportInitialize)this.imcStates).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mnuContext).EndInit();
			base.ResumeLayout(false);
		}
	}
}
