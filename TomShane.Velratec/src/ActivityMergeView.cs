/*
 * Lets the user pick the order in which the device-recorded activities are merged, then folds them
 * into one activity. The constructor keeps only activities with DeviceData and numbers them by
 * date in Record.Order. The grid is sorted on that Order, so the Up and Down buttons swap Order
 * values between adjacent rows, and SyncControls enables each button by the focused row's
 * position. On OK, MergeTracks takes the records in Order and makes the first the main activity.
 * It appends every later activity's track points so they continue after the previous one, moves
 * its splits and equipment links across, deletes it and recalculates the main activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;
using TomShane.Velratec;

namespace TomShane.Velratec {

    internal class ActivityMergeView : DialogView {
        #region Private fields

        /// <summary>
        /// Rows bound to the grid; Order decides both the grid's sort and the merge sequence.
        /// </summary>
        private List<Record> records;
        private System.ComponentModel.IContainer components;
        #endregion

        #region ActivityMergeView
        public ActivityMergeView(List<Activity> activities) {
            InitializeComponent();
            Buttons = DialogButtons.Ok | DialogButtons.Cancel;
            // The Select index is taken after OrderBy, so initial Order values are 0..n-1 in date
            // order.
            records = activities
                .Where(x => x.DeviceData)
                .OrderBy(x => x.Date)
                .Select((item, index) => new Record() { Order = index, Activity = item })
                .ToList();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Localization
        protected override void OnLocalizeStrings() {
            base.OnLocalizeStrings();
            Text = Strings["View.Title"];
            Caption = Strings["View.Caption"];
            Description = Strings["View.Description"];
            grvData.ViewCaption = Strings["Text.GridCaption"];
            colTime.Caption = Strings["Column.Time"];
        }
        #endregion

        #region Editors setup
        protected override void OnSetupEditors() {
            colDistance.DisplayFormat.Format = new DistanceFormatter(true);
            colDistance.SummaryItem.Format = new DistanceFormatter(true);
            grdData.DataSource = records;
            grvData.BestFitColumns();
            SyncControls();
        }
        #endregion

        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
        }

        #region Reordering
        private void btnUp_Click(object sender, EventArgs e) {
            grvData.GridControl.Focus();
            int focusedHandle = grvData.FocusedRowHandle;
            // Handle 0 is the top row, which cannot move up; handles below zero also stop here.
            if (focusedHandle <= 0) return;
            var record = (Record)grvData.GetRow(focusedHandle);
            var prevRecord = (Record)grvData.GetRow(focusedHandle - 1);
            if (record != null && prevRecord != null) {
                // Swapping Order values and refreshing lets the grid's ascending sort on colOrder
                // show the new sequence.
                int order = prevRecord.Order;
                prevRecord.Order = record.Order;
                record.Order = order;
                grvData.RefreshData();
                SyncControls();
            }
        }
        
        private void btnDown_Click(object sender, EventArgs e) {
            grvData.GridControl.Focus();
            int focusedHandle = grvData.FocusedRowHandle;
            // The last data row has handle DataRowCount - 1 and cannot move down.
            if (focusedHandle >= grvData.DataRowCount - 1) return;
            var record = (Record)grvData.GetRow(focusedHandle);
            var nextRecord = (Record)grvData.GetRow(focusedHandle + 1);
            if (record != null && nextRecord != null) {
                int order = nextRecord.Order;
                nextRecord.Order = record.Order;
                record.Order = order;
                grvData.RefreshData();
                SyncControls();
            }
        }
        
        private void SyncControls() {
            int focusedHandle = grvData.FocusedRowHandle;
            // With three rows and row 0 focused, Up is disabled and Down enabled; with row 2
            // focused the reverse.
            btnUp.Enabled = !grvData.IsEmpty && focusedHandle > 0;
            btnDown.Enabled = !grvData.IsEmpty && focusedHandle < grvData.DataRowCount - 1;
        }
        
        private void grvData_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            SyncControls();
        }
        #endregion

        #region OnOkButtonClick
        protected override void OnOkButtonClick() {
            base.OnOkButtonClick();
            // The wait cursor is reset in the finally block even if the merge throws.
            Cursor.Current = Cursors.WaitCursor;
            try {
                MergeTracks();
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region MergeTracks
        private void MergeTracks() {
            // Both updates on the main activity grid are suspended while activities are deleted,
            // and are resumed in the finally block.
            Context.MainModule.View.ActivityGrid.BeginUpdate();
            Context.MainModule.View.ActivityGrid.BeginDataUpdate();
            try {
                // The record with the lowest Order becomes the survivor. First throws if no
                // records remain after the DeviceData filter.
                Activity mainActivity = records.OrderBy(x => x.Order).First().Activity;
                TrackPointCollection points = new TrackPointCollection(records.Sum(x => x.Activity.PointCount));
                int no = 0;
                int split = 0;
                // Moved splits are numbered after the main activity's own; with 3 existing splits
                // they get 4, 5 and so on.
                int index = mainActivity.SplitCount + 1;
                List<Activity> activities = records.OrderBy(x => x.Order).Select(x => x.Activity).ToList();
                Activity prevActivity = mainActivity;
                foreach (Activity activity in activities) {
                    // On the first pass prevActivity is the main activity itself, whose points
                    // keep their own times. Points are edited in place, so a later pass reads the
                    // already shifted last point.
                    DateTime time = prevActivity.TrackPoints.Last().Time.AddSeconds(1);
                    double rawDistance = prevActivity.TrackPoints.Last().RawDistance;
                    foreach (TrackPoint point in activity.TrackPoints) {
                        point.No = no++;
                        // Example: the previous activity ends at 10:00:00 with RawDistance 5000. A
                        // point at ElapsedTime 00:01:00 with RawDistance 200 becomes 10:01:01 and
                        // 5200.
                        point.Time = activity != mainActivity ? time.Add(point.ElapsedTime) : point.Time;
                        point.RawDistance = activity != mainActivity ? point.RawDistance + rawDistance : point.RawDistance;
                        // Each activity's split values are offset by 1000 times its position in
                        // the merge order, so split 2 of the second activity becomes 1002.
                        point.Split += 1000 * split;
                        points.Add(new TrackPoint(point));
                    }
                    if (activity != mainActivity) {
                        // ToList takes a snapshot, because reassigning Activity changes the
                        // collection being enumerated.
                        foreach (ActivitySplit splitItem in activity.ActivitySplits.ToList()) {
                            splitItem.No = index++;
                            splitItem.Activity = mainActivity;
                        }
                        foreach (ActivityEquipmentLink equipmentLink in activity.ActivityEquipmentLinks.ToList()) {
                            // A link moves only when the main activity has no link to the same
                            // equipment, so no equipment is linked twice.
                            if (!mainActivity.ActivityEquipmentLinks.Any(x => x.EquipmentItem == equipmentLink.EquipmentItem))
                                equipmentLink.Activity = mainActivity;
                        }
                        activity.Project = null;
                        activity.Delete();
                    }
                    // Recomputed after each activity from the splits now attached to the main
                    // activity.
                    mainActivity.RawEnergyBurned = mainActivity.ActivitySplits.Sum(x => x.RawEnergyBurned);
                    prevActivity = activity;
                    ++split;
                }
                // The merged copies replace the main activity's points before the splits and
                // activity values are recalculated.
                mainActivity.TrackPoints = points;
                Helpers.UpdateSplits(mainActivity.TrackPoints);
                TrackProcessor trackProcessor = new TrackProcessor(Context.Session);
                trackProcessor.RecalcTrack(mainActivity, TrackProcessorMode.ActivityValues);
                Context.TriggerObjectChanged();
            }
            finally {
                Context.MainModule.View.ActivityGrid.EndDataUpdate();
                Context.MainModule.View.ActivityGrid.EndUpdate();
            }
        }
        #endregion

        #region Auxilliary classes
        /// <summary>
        /// Pairs an activity with the mutable position the grid sorts by.
        /// </summary>
        private class Record {
            public int Order { get; set; }
            public Activity Activity { get; set; }
        }
        #endregion

        #region Designer
        /// <summary>
        /// The hidden colOrder drives the only sort, and user sorting, filtering and editing are
        /// disabled, so only the buttons can reorder rows. The footer shows a row count plus sums
        /// of total time and distance.
        /// </summary>
        private void InitializeComponent() {
            pnlPanel = new DevExpress.XtraEditors.PanelControl();
            btnDown = new DevExpress.XtraEditors.SimpleButton();
            btnUp = new DevExpress.XtraEditors.SimpleButton();
            grdData = new GridControlEx();
            grvData = new GridViewEx();
            colOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            colName = new DevExpress.XtraGrid.Columns.GridColumn();
            colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colTime = new DevExpress.XtraGrid.Columns.GridColumn();
            colTotalTime = new DevExpress.XtraGrid.Columns.GridColumn();
            colDistance = new DevExpress.XtraGrid.Columns.GridColumn();
            pnlClient = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(pnlPanel)).BeginInit();
            pnlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlClient)).BeginInit();
            pnlClient.SuspendLayout();
            SuspendLayout();
            // 
            // pnlPanel
            // 
            pnlPanel.Controls.Add(btnDown);
            pnlPanel.Controls.Add(btnUp);
            pnlPanel.Controls.Add(grdData);
            pnlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlPanel.Location = new System.Drawing.Point(8, 0);
            pnlPanel.Name = "pnlPanel";
            pnlPanel.Size = new System.Drawing.Size(529, 257);
            pnlPanel.TabIndex = 0;
            // 
            // btnDown
            // 
            btnDown.AllowFocus = false;
            btnDown.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnDown.Image = global::TomShane.Velratec.Properties.Resources.Down;
            btnDown.Location = new System.Drawing.Point(488, 124);
            btnDown.Name = "btnDown";
            btnDown.Size = new System.Drawing.Size(24, 24);
            btnDown.TabIndex = 2;
            btnDown.Click += new System.EventHandler(btnDown_Click);
            // 
            // btnUp
            // 
            btnUp.AllowFocus = false;
            btnUp.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnUp.Image = global::TomShane.Velratec.Properties.Resources.Up;
            btnUp.Location = new System.Drawing.Point(488, 96);
            btnUp.Name = "btnUp";
            btnUp.Size = new System.Drawing.Size(24, 24);
            btnUp.TabIndex = 1;
            btnUp.Click += new System.EventHandler(btnUp_Click);
            // 
            // grdData
            // 
            grdData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            grdData.Location = new System.Drawing.Point(16, 16);
            grdData.MainView = grvData;
            grdData.Name = "grdData";
            grdData.Size = new System.Drawing.Size(464, 224);
            grdData.TabIndex = 0;
            grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            grvData});
            // 
            // grvData
            // 
            grvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colOrder,
            colName,
            colDate,
            colTime,
            colTotalTime,
            colDistance});
            grvData.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            grvData.GridControl = grdData;
            grvData.Name = "grvData";
            grvData.OptionsBehavior.Editable = false;
            grvData.OptionsBehavior.ReadOnly = true;
            grvData.OptionsCustomization.AllowFilter = false;
            grvData.OptionsCustomization.AllowGroup = false;
            grvData.OptionsCustomization.AllowQuickHideColumns = false;
            grvData.OptionsCustomization.AllowSort = false;
            grvData.OptionsFilter.AllowFilterEditor = false;
            grvData.OptionsMenu.EnableColumnMenu = false;
            grvData.OptionsMenu.EnableFooterMenu = false;
            grvData.OptionsMenu.EnableGroupPanelMenu = false;
            grvData.OptionsMenu.ShowAutoFilterRowItem = false;
            grvData.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            grvData.OptionsMenu.ShowGroupSortSummaryItems = false;
            grvData.OptionsMenu.ShowSplitItem = false;
            grvData.OptionsSelection.EnableAppearanceFocusedCell = false;
            grvData.OptionsView.EnableAppearanceEvenRow = true;
            grvData.OptionsView.ShowDetailButtons = false;
            grvData.OptionsView.ShowFooter = true;
            grvData.OptionsView.ShowGroupPanel = false;
            grvData.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            grvData.OptionsView.ShowIndicator = false;
            grvData.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            grvData.OptionsView.ShowViewCaption = true;
            grvData.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colOrder, DevExpress.Data.ColumnSortOrder.Ascending)});
            grvData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(grvData_FocusedRowChanged);
            // 
            // colOrder
            // 
            colOrder.FieldName = "Order";
            colOrder.Name = "colOrder";
            colOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colName
            // 
            colName.FieldName = "Activity.Name";
            colName.Name = "colName";
            colName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
            colName.Visible = true;
            colName.VisibleIndex = 0;
            colName.Width = 160;
            // 
            // colDate
            // 
            colDate.FieldName = "Activity.Date.Date";
            colDate.Name = "colDate";
            colDate.Visible = true;
            colDate.VisibleIndex = 1;
            colDate.Width = 66;
            // 
            // colTime
            // 
            colTime.FieldName = "Activity.Date.TimeOfDay";
            colTime.Name = "colTime";
            colTime.Visible = true;
            colTime.VisibleIndex = 2;
            colTime.Width = 66;
            // 
            // colTotalTime
            // 
            colTotalTime.FieldName = "Activity.TotalTime";
            colTotalTime.Name = "colTotalTime";
            colTotalTime.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            colTotalTime.Visible = true;
            colTotalTime.VisibleIndex = 3;
            colTotalTime.Width = 66;
            // 
            // colDistance
            // 
            colDistance.FieldName = "Activity.Distance";
            colDistance.Name = "colDistance";
            colDistance.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            colDistance.Visible = true;
            colDistance.VisibleIndex = 4;
            colDistance.Width = 72;
            // 
            // pnlClient
            // 
            pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
            pnlClient.Appearance.Options.UseBackColor = true;
            pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlClient.Controls.Add(pnlPanel);
            pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlClient.Location = new System.Drawing.Point(0, 80);
            pnlClient.Name = "pnlClient";
            pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
            pnlClient.Size = new System.Drawing.Size(545, 261);
            pnlClient.TabIndex = 0;
            // 
            // ActivityMergeView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(545, 377);
            Controls.Add(pnlClient);
            Name = "ActivityMergeView";
            Text = "";
            Controls.SetChildIndex(pnlClient, 0);
            ((System.ComponentModel.ISupportInitialize)(pnlPanel)).EndInit();
            pnlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlClient)).EndInit();
            pnlClient.ResumeLayout(false);
            ResumeLayout(false);
        }
        private DevExpress.XtraEditors.PanelControl pnlClient;
        private DevExpress.XtraEditors.PanelControl pnlPanel;
        private GridControlEx grdData;
        private GridViewEx grvData;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTime;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalTime;
        private DevExpress.XtraGrid.Columns.GridColumn colDistance;
        private DevExpress.XtraGrid.Columns.GridColumn colOrder;
        #endregion
    }
}
