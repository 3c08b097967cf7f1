/*
 * Lists the maintenance checks of one equipment item in a grid and shows editors for the focused
 * check below it. The constructor only stores the item. OnSetupEditors then binds the grid to the
 * item's EquipmentChecks collection, installs formatters, and calls BindDetail and SyncControls.
 * Grid events pick a value editor for each row by its check type, reset values when the type
 * changes, block some cells for checks of type None, and build the remaining-time text for
 * month-based checks. Distance cells hold internal units and are converted to and from the user's
 * chosen units when shown and parsed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	internal class EquipmentChecksPage : BasePage
	{
		#region Fields

		/// <summary>
		/// The item whose checks are shown. When it is null, OnSetupEditors skips all binding and
		/// data stays null.
		/// </summary>
		private EquipmentItem item;
		/// <summary>
		/// The item's check collection, which is also the grid's data source. It is null until
		/// OnSetupEditors runs with a non-null item, and SyncControls and btnAdd_Click both work on
		/// it.
		/// </summary>
		private XPCollection<EquipmentCheck> data;

		#endregion

		#region Designer

		private System.ComponentModel.IContainer components;
        private TextEditEx txtServiceMonths;
        private TextEditEx txtServiceUses;
        private TextEditEx txtServiceHours;
        private TextEditEx txtServiceDistance;
        private DevExpress.XtraEditors.LabelControl lblServiceUses;
        private DevExpress.XtraEditors.LabelControl lblServiceMonths;
        private DevExpress.XtraEditors.LabelControl lblServiceHours;
        private DevExpress.XtraEditors.LabelControl lblServiceDistance;
        private DevExpress.XtraEditors.LabelControl lblServiceTasks;
        private DevExpress.XtraEditors.LabelControl lblServiceDate;
        private DevExpress.XtraEditors.DateEdit txtServiceDate;
        private GroupLabel pnlServiceRecord;
        private DevExpress.XtraEditors.MemoEdit txtServiceTasks;
        private DevExpress.XtraEditors.MemoEdit txtMessage;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraGrid.GridControl grdData;
        private DevExpress.XtraGrid.Views.Grid.GridView grvData;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repType;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Columns.GridColumn colRetire;
        private DevExpress.XtraGrid.Columns.GridColumn colNotice;
        private DevExpress.XtraGrid.Columns.GridColumn colRemaining;
        private DevExpress.XtraGrid.Columns.GridColumn colUsed;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repDistance;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repHours;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repMonths;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repUses;

		#endregion

		/// <summary>
		/// Only stores the item. The grid source, formatters and detail bindings are not set until
		/// OnSetupEditors runs.
		/// </summary>
		public EquipmentChecksPage(EquipmentItem item, UnitOfWork session)
			: base(session)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set values
			this.item = item;
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Localization

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();

			// Page setup
			txtMessage.Properties.NullValuePrompt = Strings["Text.NoticePrompt"];
			txtServiceTasks.Properties.NullValuePrompt = Strings["Text.TasksPrompt"];

			// Buttons
			btnAdd.Text = Strings["Button.Add"];
			btnRemove.Text = Strings["Button.Remove"];

			// Panels
			pnlServiceRecord.Caption = Strings["Panel.ServiceRecord"];

			// Labels
			lblServiceDate.Text = Strings["Label.ServiceDate", ":"];
			lblServiceDistance.Text = Strings["Label.ServiceDistance", ":"];
			lblServiceHours.Text = Strings["Label.ServiceHours", ":"];
			lblServiceMonths.Text = Strings["Label.ServiceMonths", ":"];
			lblServiceTasks.Text = Strings["Label.ServiceTasks", ":"];
			lblServiceUses.Text = Strings["Label.ServiceUses", ":"];
		}

		#endregion

		#region Setup Editors

		/// <summary>
		/// Everything except SyncControls depends on a non-null item. With no item, SyncControls
		/// still runs and leaves Remove disabled because data is null.
		/// </summary>
		protected override void OnSetupEditors()
		{
			// Check values
			if (item != null)
			{
				// Lookup editors
				Helpers.SetupLookupEdit(ref repType, typeof(EquipmentCheckType));

				// Setup repository editors
				repDistance.DisplayFormat.Format = new DistanceFormatter(false);
				// Grid distance cells show values through DistanceFormatter but edit them as plain
				// two-decimal numbers. The unit conversion itself happens in
				// repDistance_FormatEditValue and repDistance_ParseEditValue.
				repDistance.EditFormat.Format = new SimpleFormater(2);
				repHours.DisplayFormat.Format = new SimpleFormater(0, " " + Global.Strings["Format.Hours"]);
				repHours.EditFormat.Format = new SimpleFormater(0);
				repUses.DisplayFormat.Format = new SimpleFormater(0, " " + Global.Strings["Format.Uses"]);
				repUses.EditFormat.Format = new SimpleFormater(0);
				repMonths.DisplayFormat.Format = new SimpleFormater(0, " " + Global.Strings["Format.Months"]);
				repMonths.EditFormat.Format = new SimpleFormater(0);

				// Setup other editors
				colUsed.DisplayFormat.Format = new SimpleFormater(1, "%");

				// Assign data
				data = item.EquipmentChecks;
				// The grid's rows and focused row come from this collection, so the BindDetail
				// call below sees the first check, if there is one.
				grdData.DataSource = data;

				// Setup formatting
				txtServiceDistance.Properties.EditFormat.Format = txtServiceDistance.Properties.DisplayFormat.Format = new DistanceFormatter(true);
				txtServiceHours.Properties.EditFormat.Format = txtServiceHours.Properties.DisplayFormat.Format = new SimpleFormater(0, " " + Global.Strings["Format.Hours"]);
				txtServiceMonths.Properties.EditFormat.Format = txtServiceMonths.Properties.DisplayFormat.Format = new SimpleFormater(0, " " + Global.Strings["Format.Months"]);
				txtServiceUses.Properties.EditFormat.Format = txtServiceUses.Properties.DisplayFormat.Format = new SimpleFormater(0, " " + Global.Strings["Format.Uses"]);

				// Update detail
				BindDetail();
			}

			// Enable/disable buttons
			SyncControls();
		}
		#endregion

		#region Layouts

		/// <summary>
		/// The layout key must match the one used in OnLoadLayout, so that a saved grid layout is
		/// reapplied the next time the page opens.
		/// </summary>
		protected override void OnSaveLayout()
		{
			// Base
			base.OnSaveLayout();

			// Save grid layout
			LayoutData.SaveLayout(null, "EquipmentCheckView.Grid", grvData);
		}

		protected override void OnLoadLayout()
		{
			// Base
			base.OnLoadLayout();

			// Load grid layout
			LayoutData.LoadLayout(null, "EquipmentCheckView.Grid", grvData);
		}

		#endregion

		#region Grid

		/// <summary>
		/// Rebinds the detail editors to whichever check is focused. Each control's bindings are
		/// cleared before adding, because WinForms throws if the same property is bound twice. With
		/// no focused row, all bindings are dropped and the three user-editable editors become
		/// read-only.
		/// </summary>
		private void BindDetail()
		{
			// Get object
			EquipmentCheck check = (EquipmentCheck)grvData.GetFocusedRow();

			// Check object
			if (check != null)
			{
				// Setup readonly
				txtMessage.Properties.ReadOnly = txtServiceDate.Properties.ReadOnly = txtServiceTasks.Properties.ReadOnly =
					false;

				// Bind controls
				txtMessage.DataBindings.Clear();
				txtMessage.DataBindings.Add("EditValue", check, "Message");
				txtServiceDate.DataBindings.Clear();
				txtServiceDate.DataBindings.Add("EditValue", check, "MaintenanceDate");
				txtServiceTasks.DataBindings.Clear();
				txtServiceTasks.DataBindings.Add("EditValue", check, "MaintenanceTasks");

				// Read-only controls
				txtServiceDistance.DataBindings.Clear();
				txtServiceDistance.DataBindings.Add("EditValue", check, "MaintenanceDistance");
				txtServiceHours.DataBindings.Clear();
				txtServiceHours.DataBindings.Add("EditValue", check, "MaintenanceHours");
				txtServiceMonths.DataBindings.Clear();
				txtServiceMonths.DataBindings.Add("EditValue", check, "MaintenanceMonths");
				txtServiceUses.DataBindings.Clear();
				txtServiceUses.DataBindings.Add("EditValue", check, "MaintenanceUses");
			}
			else
			{
				// Setup readonly
				txtMessage.Properties.ReadOnly = txtServiceDate.Properties.ReadOnly = txtServiceTasks.Properties.ReadOnly =
					true;

				// Clear controls
				txtMessage.DataBindings.Clear();
				txtServiceDate.DataBindings.Clear();
				txtServiceTasks.DataBindings.Clear();

				// Clear read-only controls
				txtServiceDistance.DataBindings.Clear();
				txtServiceHours.DataBindings.Clear();
				txtServiceMonths.DataBindings.Clear();
				txtServiceUses.DataBindings.Clear();
			}
		}

		#endregion

		#region Sync Controls

		/// <summary>
		/// Remove is enabled only when the collection exists and has at least one row. The Add
		/// button's state is never changed here.
		/// </summary>
		private void SyncControls()
		{
			// Check buttons
			btnRemove.Enabled = data != null && data.Count > 0;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// The new check is created in the page's session and added to the item's collection. The
		/// parent item is then notified through TriggerObjectChanged.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Create new check item
			EquipmentCheck check = new EquipmentCheck(Session);
			data.Add(check);

			// Update parent
			item.TriggerObjectChanged();

			// Sync
			SyncControls();
		}

		/// <summary>
		/// The focused check is deleted through the session rather than removed from data.
		/// SyncControls runs after a confirmed delete even when no row was focused.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			// Confirm
			if (XtraMessageBox.Show(this, Strings["Message.ConfirmDelete"], Global.Strings["Confirmation"], MessageBoxButtons.YesNo,
				MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				// Get object
				EquipmentCheck check = (EquipmentCheck)grvData.GetFocusedRow();

				// Check object
				if (check != null)
				{
					// Delete item
					Session.Delete(check);
				}

				// Sync
				SyncControls();
			}
		}

		/// <summary>
		/// Only Remaining cells of Months checks get custom text: the span from today to the
		/// purchase date plus Value months. For example, Value 24 gives an end date two years after
		/// purchase, and any fraction of Value is dropped by the int cast. Without a purchase date,
		/// the end date is today. All other cells keep the default text.
		/// </summary>
		private void grvData_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
		    EquipmentCheck check = (EquipmentCheck) grvData.GetRow(e.RowHandle);

            if (e.Column == colRemaining && check != null && check.Type == EquipmentCheckType.Months)
            {
                DateTime endDate = item.DatePurchased != null ? ((DateTime) item.DatePurchased).AddMonths((int) check.Value) : DateTime.Today;
                e.DisplayText = Velratec.Helpers.GetMonthsAndDays(DateTime.Today, endDate);
            }
        }

        /// <summary>
        /// Value and Remaining cells get the editor that matches the row's type, so distances are
        /// converted and hours, months and uses get their suffixes. Rows of type None, or of any
        /// other type, keep the column's default editor.
        /// </summary>
        private void grvData_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column == colValue || e.Column == colRemaining)
			{
				EquipmentCheck check = (EquipmentCheck)grvData.GetRow(e.RowHandle);
				if (check != null)
				{
					switch (check.Type)
					{
						case EquipmentCheckType.Distance:
							e.RepositoryItem = repDistance;
							break;

						case EquipmentCheckType.Months:
							e.RepositoryItem = repMonths;
							break;

						case EquipmentCheckType.Hours:
							e.RepositoryItem = repHours;
							break;

						case EquipmentCheckType.Uses:
							e.RepositoryItem = repUses;
							break;
					}
				}
			}
		}

		/// <summary>
		/// A new type changes what Value means, so Value is reset to 0. Switching to None also
		/// clears Notice and Retire, which grvData_ShowingEditor then keeps from being edited.
		/// </summary>
		private void grvData_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (e.Column == colType)
			{
				grvData.SetRowCellValue(e.RowHandle, colValue, 0);

				// Check type
				if ((EquipmentCheckType)e.Value == EquipmentCheckType.None)
				{
					// Init values
					grvData.SetRowCellValue(e.RowHandle, colNotice, false);
					grvData.SetRowCellValue(e.RowHandle, colRetire, false);
				}

			}
		}

		/// <summary>
		/// Cancels editing of Notice, Retire and Value on rows of type None. The Type column is
		/// never blocked, so the user sets a type first. If no row is focused, editing is allowed.
		/// </summary>
		private void grvData_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Setup cells
			GridColumn column = grvData.FocusedColumn;
			if (column == colNotice || column == colRetire || column == colValue)
			{
				EquipmentCheck check = (EquipmentCheck)grvData.GetFocusedRow();
				e.Cancel = check != null && check.Type == EquipmentCheckType.None;
			}
		}

		/// <summary>
		/// Keeps the detail editors and the Remove button in step with the grid's focused row.
		/// </summary>
		private void grvData_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Bind detail
			BindDetail();

			// Sync
			SyncControls();
		}

		/// <summary>
		/// Turns a stored internal-unit distance into the user's DistanceUnits for display. The
		/// value must be a boxed double for the cast to succeed.
		/// </summary>
		private void repDistance_FormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if (e.Value != null)
			{
				e.Value = Length.Convert((double)e.Value, Units.InternalDistance, Context.Options.DistanceUnits);

				// Handled
				e.Handled = true;
			}
		}

		/// <summary>
		/// Parses typed text as a number in the user's units and converts it back to internal units
		/// before storing. Non-string values pass through unhandled, and text that is not a number
		/// makes double.Parse throw.
		/// </summary>
		private void repDistance_ParseEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if ((e.Value != null) && (e.Value is string))
			{
				e.Value = Length.Convert(double.Parse((string)e.Value), Context.Options.DistanceUnits, Units.InternalDistance);

				// Handled
				e.Handled = true;
			}
		}

		#endregion

		#region Update Data

		/// <summary>
		/// Re-reads all rows so that values changed elsewhere appear in the grid, then rebinds the
		/// detail editors to the focused check.
		/// </summary>
		public void UpdateData()
		{
			// Refresh
			grvData.RefreshData();

			// Update screen
			BindDetail();
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.txtServiceMonths = new TomShane.Velratec.TextEditEx();
            this.txtServiceUses = new TomShane.Velratec.TextEditEx();
            this.txtServiceHours = new TomShane.Velratec.TextEditEx();
            this.txtServiceDistance = new TomShane.Velratec.TextEditEx();
            this.lblServiceUses = new DevExpress.XtraEditors.LabelControl();
            this.lblServiceMonths = new DevExpress.XtraEditors.LabelControl();
            this.lblServiceHours = new DevExpress.XtraEditors.LabelControl();
            this.lblServiceDistance = new DevExpress.XtraEditors.LabelControl();
            this.lblServiceTasks = new DevExpress.XtraEditors.LabelControl();
            this.lblServiceDate = new DevExpress.XtraEditors.LabelControl();
            this.txtServiceDate = new DevExpress.XtraEditors.DateEdit();
            this.pnlServiceRecord = new TomShane.Velratec.GroupLabel();
            this.txtServiceTasks = new DevExpress.XtraEditors.MemoEdit();
            this.txtMessage = new DevExpress.XtraEditors.MemoEdit();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.grdData = new DevExpress.XtraGrid.GridControl();
            this.grvData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRetire = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemaining = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repDistance = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repHours = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repMonths = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repUses = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceUses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceTasks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repMonths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repUses)).BeginInit();
            this.SuspendLayout();
            // 
            // txtServiceMonths
            // 
            this.txtServiceMonths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtServiceMonths.EditValue = "";
            this.txtServiceMonths.Location = new System.Drawing.Point(96, 464);
            this.txtServiceMonths.Name = "txtServiceMonths";
            this.txtServiceMonths.Properties.ReadOnly = true;
            this.txtServiceMonths.Size = new System.Drawing.Size(88, 20);
            this.txtServiceMonths.TabIndex = 9;
            // 
            // txtServiceUses
            // 
            this.txtServiceUses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtServiceUses.Location = new System.Drawing.Point(96, 488);
            this.txtServiceUses.Name = "txtServiceUses";
            this.txtServiceUses.Properties.ReadOnly = true;
            this.txtServiceUses.Size = new System.Drawing.Size(88, 20);
            this.txtServiceUses.TabIndex = 10;
            // 
            // txtServiceHours
            // 
            this.txtServiceHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtServiceHours.Location = new System.Drawing.Point(96, 440);
            this.txtServiceHours.Name = "txtServiceHours";
            this.txtServiceHours.Properties.ReadOnly = true;
            this.txtServiceHours.Size = new System.Drawing.Size(88, 20);
            this.txtServiceHours.TabIndex = 8;
            // 
            // txtServiceDistance
            // 
            this.txtServiceDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtServiceDistance.Location = new System.Drawing.Point(96, 416);
            this.txtServiceDistance.Name = "txtServiceDistance";
            this.txtServiceDistance.Properties.ReadOnly = true;
            this.txtServiceDistance.Size = new System.Drawing.Size(88, 20);
            this.txtServiceDistance.TabIndex = 7;
            // 
            // lblServiceUses
            // 
            this.lblServiceUses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblServiceUses.Location = new System.Drawing.Point(16, 492);
            this.lblServiceUses.Name = "lblServiceUses";
            this.lblServiceUses.Size = new System.Drawing.Size(4, 13);
            this.lblServiceUses.TabIndex = 29;
            this.lblServiceUses.Text = "-";
            // 
            // lblServiceMonths
            // 
            this.lblServiceMonths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblServiceMonths.Location = new System.Drawing.Point(16, 468);
            this.lblServiceMonths.Name = "lblServiceMonths";
            this.lblServiceMonths.Size = new System.Drawing.Size(4, 13);
            this.lblServiceMonths.TabIndex = 28;
            this.lblServiceMonths.Text = "-";
            // 
            // lblServiceHours
            // 
            this.lblServiceHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblServiceHours.Location = new System.Drawing.Point(16, 444);
            this.lblServiceHours.Name = "lblServiceHours";
            this.lblServiceHours.Size = new System.Drawing.Size(4, 13);
            this.lblServiceHours.TabIndex = 27;
            this.lblServiceHours.Text = "-";
            // 
            // lblServiceDistance
            // 
            this.lblServiceDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblServiceDistance.Location = new System.Drawing.Point(16, 420);
            this.lblServiceDistance.Name = "lblServiceDistance";
            this.lblServiceDistance.Size = new System.Drawing.Size(4, 13);
            this.lblServiceDistance.TabIndex = 26;
            this.lblServiceDistance.Text = "-";
            // 
            // lblServiceTasks
            // 
            this.lblServiceTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblServiceTasks.Location = new System.Drawing.Point(200, 352);
            this.lblServiceTasks.Name = "lblServiceTasks";
            this.lblServiceTasks.Size = new System.Drawing.Size(4, 13);
            this.lblServiceTasks.TabIndex = 31;
            this.lblServiceTasks.Text = "-";
            // 
            // lblServiceDate
            // 
            this.lblServiceDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblServiceDate.Location = new System.Drawing.Point(16, 352);
            this.lblServiceDate.Name = "lblServiceDate";
            this.lblServiceDate.Size = new System.Drawing.Size(4, 13);
            this.lblServiceDate.TabIndex = 30;
            this.lblServiceDate.Text = "-";
            // 
            // txtServiceDate
            // 
            this.txtServiceDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtServiceDate.EditValue = null;
            this.txtServiceDate.Location = new System.Drawing.Point(16, 368);
            this.txtServiceDate.Name = "txtServiceDate";
            this.txtServiceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtServiceDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtServiceDate.Size = new System.Drawing.Size(168, 20);
            this.txtServiceDate.TabIndex = 5;
            // 
            // pnlServiceRecord
            // 
            this.pnlServiceRecord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlServiceRecord.Caption = "";
            this.pnlServiceRecord.DownImage = null;
            this.pnlServiceRecord.Location = new System.Drawing.Point(8, 320);
            this.pnlServiceRecord.LockButtonVisible = false;
            this.pnlServiceRecord.Name = "pnlServiceRecord";
            this.pnlServiceRecord.Size = new System.Drawing.Size(496, 20);
            this.pnlServiceRecord.TabIndex = 4;
            this.pnlServiceRecord.TabStop = false;
            this.pnlServiceRecord.UpImage = null;
            // 
            // txtServiceTasks
            // 
            this.txtServiceTasks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceTasks.EditValue = "";
            this.txtServiceTasks.Location = new System.Drawing.Point(200, 368);
            this.txtServiceTasks.Name = "txtServiceTasks";
            this.txtServiceTasks.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtServiceTasks.Properties.MaxLength = 256;
            this.txtServiceTasks.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtServiceTasks.Size = new System.Drawing.Size(296, 140);
            this.txtServiceTasks.TabIndex = 6;
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.EditValue = "";
            this.txtMessage.Location = new System.Drawing.Point(16, 240);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtMessage.Properties.MaxLength = 256;
            this.txtMessage.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtMessage.Size = new System.Drawing.Size(480, 64);
            this.txtMessage.TabIndex = 3;
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(504, 48);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(80, 24);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(504, 16);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 24);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grdData
            // 
            this.grdData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdData.Location = new System.Drawing.Point(16, 16);
            this.grdData.MainView = this.grvData;
            this.grdData.Name = "grdData";
            this.grdData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repType,
            this.repDistance,
            this.repHours,
            this.repMonths,
            this.repUses});
            this.grdData.Size = new System.Drawing.Size(480, 216);
            this.grdData.TabIndex = 0;
            this.grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvData});
            // 
            // grvData
            // 
            this.grvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType,
            this.colValue,
            this.colRetire,
            this.colNotice,
            this.colRemaining,
            this.colUsed});
            this.grvData.GridControl = this.grdData;
            this.grvData.Name = "grvData";
            this.grvData.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.grvData.OptionsCustomization.AllowFilter = false;
            this.grvData.OptionsCustomization.AllowGroup = false;
            this.grvData.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvData.OptionsLayout.LayoutVersion = "1";
            this.grvData.OptionsMenu.EnableColumnMenu = false;
            this.grvData.OptionsMenu.EnableFooterMenu = false;
            this.grvData.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvData.OptionsMenu.ShowAutoFilterRowItem = false;
            this.grvData.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvData.OptionsView.EnableAppearanceEvenRow = true;
            this.grvData.OptionsView.ShowDetailButtons = false;
            this.grvData.OptionsView.ShowGroupPanel = false;
            this.grvData.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvData.OptionsView.ShowIndicator = false;
            this.grvData.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvData.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvData.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grvData_CustomRowCellEdit);
            this.grvData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvData_FocusedRowChanged);
            this.grvData.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grvData_CellValueChanged);
            this.grvData.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.grvData_ShowingEditor);
            this.grvData.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.grvData_CustomColumnDisplayText);
            // 
            // colType
            // 
            this.colType.ColumnEdit = this.repType;
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.colType.Visible = true;
            this.colType.VisibleIndex = 0;
            this.colType.Width = 80;
            // 
            // repType
            // 
            this.repType.AutoHeight = false;
            this.repType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repType.Name = "repType";
            // 
            // colValue
            // 
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 1;
            this.colValue.Width = 96;
            // 
            // colRetire
            // 
            this.colRetire.FieldName = "Retire";
            this.colRetire.Name = "colRetire";
            this.colRetire.OptionsColumn.FixedWidth = true;
            this.colRetire.Visible = true;
            this.colRetire.VisibleIndex = 4;
            this.colRetire.Width = 56;
            // 
            // colNotice
            // 
            this.colNotice.FieldName = "Notice";
            this.colNotice.Name = "colNotice";
            this.colNotice.OptionsColumn.FixedWidth = true;
            this.colNotice.Visible = true;
            this.colNotice.VisibleIndex = 5;
            this.colNotice.Width = 56;
            // 
            // colRemaining
            // 
            this.colRemaining.FieldName = "Remaining";
            this.colRemaining.Name = "colRemaining";
            this.colRemaining.OptionsColumn.AllowEdit = false;
            this.colRemaining.OptionsColumn.ReadOnly = true;
            this.colRemaining.Visible = true;
            this.colRemaining.VisibleIndex = 2;
            this.colRemaining.Width = 106;
            // 
            // colUsed
            // 
            this.colUsed.FieldName = "UsedPercent";
            this.colUsed.Name = "colUsed";
            this.colUsed.OptionsColumn.AllowEdit = false;
            this.colUsed.OptionsColumn.ReadOnly = true;
            this.colUsed.Visible = true;
            this.colUsed.VisibleIndex = 3;
            this.colUsed.Width = 64;
            // 
            // repDistance
            // 
            this.repDistance.AutoHeight = false;
            this.repDistance.Name = "repDistance";
            this.repDistance.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repDistance_ParseEditValue);
            this.repDistance.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repDistance_FormatEditValue);
            // 
            // repHours
            // 
            this.repHours.AutoHeight = false;
            this.repHours.Name = "repHours";
            // 
            // repMonths
            // 
            this.repMonths.AutoHeight = false;
            this.repMonths.Name = "repMonths";
            // 
            // repUses
            // 
            this.repUses.AutoHeight = false;
            this.repUses.Name = "repUses";
            // 
            // EquipmentChecksPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtServiceMonths);
            this.Controls.Add(this.txtServiceUses);
            this.Controls.Add(this.txtServiceHours);
            this.Controls.Add(this.txtServiceDistance);
            this.Controls.Add(this.lblServiceUses);
            this.Controls.Add(this.lblServiceMonths);
            this.Controls.Add(this.lblServiceHours);
            this.Controls.Add(this.lblServiceDistance);
            this.Controls.Add(this.lblServiceTasks);
            this.Controls.Add(this.lblServiceDate);
            this.Controls.Add(this.txtServiceDate);
            this.Controls.Add(this.pnlServiceRecord);
            this.Controls.Add(this.txtServiceTasks);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grdData);
            this.Name = "EquipmentChecksPage";
            this.Size = new System.Drawing.Size(600, 528);
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceUses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceTasks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repMonths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repUses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
