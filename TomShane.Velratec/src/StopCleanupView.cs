/*
 * Dialog that removes stop segments from an activity's track inside a nested unit of work and
 * shows the result on a map before it is kept. The constructor opens the nested session from
 * Context.Session, takes the activity's nested counterpart and gives it a new collection of track
 * points built from the original's. Clicking Start deletes each point flagged as a stop, shifts
 * later points back in time and number, recalculates the activity values and redraws the times and
 * the track. Closing with OK commits the nested session, and any other result rolls it back.
 */
using System;
using System.Collections.Generic;
using TomShane.Velratec.Model;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using TomShane.Velratec.Map;
using TomShane.Velratec.Core;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraBars;

namespace TomShane.Velratec
{
    internal class StopCleanupView : DialogView
    {
        private Activity activity;
        private Activity original;
        private NestedUnitOfWork session;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraEditors.GroupControl pnlMap;
        private MapControl map;
        private MapTrack track;
        private LabelControl lblMovingTime;
        private LabelControl lblStoppedTime;
        private LabelControl txtStoppedTime;
        private LabelControl txtMovingTime;
        private LabelControl txtTotalTime;
        private LabelControl lblTotalTime;
        private SimpleButton btnStart;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.DropDownButton btnExport;
        private PopupMenu mnuActivityExport;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem bmiExportTrack;
        private BarButtonItem bmiExportCourse;

        public StopCleanupView(Activity activity)
        {
            InitializeComponent();
            base.Buttons = DialogButtons.Ok | DialogButtons.Cancel;
            original = activity;
            session = Context.Session.BeginNestedUnitOfWork();
            this.activity = session.GetNestedObject<Activity>(original);

            // The check and the initial bounds read the activity passed in; with no points there
            // is nothing to clean, so Start stays disabled.
            if (activity.TrackPoints.Count > 0)
            {
                UpdateValues();
                UpdateTrack(Color.FromArgb(activity.Color));
                map.SetBounds(new GeoPoint3(activity.MinimumLatitude, activity.MinimumLongitude, 0),
                              new GeoPoint3(activity.MaximumLatitude, activity.MaximumLongitude, 0));

                //Copy Track-Points
                this.activity.TrackPoints = new TrackPointCollection();
                // Points are read from the original, and the new objects go into the nested
                // activity's fresh collection, which Start then edits.
                foreach (var trackPoint in original.TrackPoints)
                {
                    this.activity.TrackPoints.Add(new TrackPoint(trackPoint));
                }
            }
            else
            {
                btnStart.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The nested session is released with the form and nulled, so a second Dispose skips
            // it.
            if (disposing && session != null)
            {
                session.Dispose();
                session = null;
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
            this.Text = Strings["View.Title"];
            base.Caption = Strings["View.Caption"];
            base.Description = Strings["View.Description"];
            btnStart.Text = Strings["Button.Start"];
            lblMovingTime.Text = Strings["Label.MovingTime", ":"];
            lblTotalTime.Text = Strings["Label.TotalTime", ":"];
            lblStoppedTime.Text = Strings["Label.StoppedTime", ":"];
            btnExport.Text = Strings["Button.Export"];
            bmiExportTrack.Caption = Strings["MenuItem.ActivityExportFiles"];
            bmiExportCourse.Caption = Strings["MenuItem.ActivityCreateCourse"];
            mnuActivityExport.MenuCaption = Strings["Menu.ExportActivity"];
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // OK commits the nested changes into the parent session; Cancel or any other result
            // rolls them back.
            if (base.DialogResult == DialogResult.OK)
                ApplyChanges();
            else
                session.RollbackTransaction ();
        }

        private void ApplyChanges()
        {
            session.CommitChanges();
        }

        private void UpdateValues()
        {
            txtTotalTime.Text = Time.FormatTime(activity.TotalTime);
            txtMovingTime.Text = Time.FormatTime(activity.MovingTime);
            txtStoppedTime.Text = Time.FormatTime(activity.StoppedTime);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                btnStart.Enabled = false;
                Cursor = Cursors.WaitCursor;

                //Clear stops and shift the following track points
                var copy = activity.TrackPoints.Where(x => x.Stop).ToList();
                // Stops are handled in list order, and each pass renumbers the points after it
                // before removing the stop. With stops at No 3 and No 7, the first pass moves
                // every later point earlier by the first stop's duration and lowers its No by one,
                // so the second stop is No 6 when its own pass runs and numbers stay contiguous.
                copy.ForEach(x =>
                {
                    foreach (var point in activity.TrackPoints.Where(y => y.No > x.No))
                    {
                        point.Time -= x.Duration;
                        point.No--;
                    }

                    activity.TrackPoints.Remove(x);
                });

                // Values are recalculated on the nested activity, then the labels, the map track
                // and its stop markers are refreshed.
                var processor = new TrackProcessor(Context.Session);
                processor.RecalcTrack(activity, TrackProcessorMode.ActivityValues);

                UpdateValues();
                UpdateTrack(Color.FromArgb(activity.Color));
                track.UpdateStops();
            }
            finally
            {
                // Restored in finally so a failing recalculation still re-enables the button and
                // resets the cursor.
                btnStart.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private void UpdateTrack(Color color)
        {
            // The map track is built once, against the nested activity, and later calls replace
            // its positions.
            if (track == null)
                track = new MapTrack(activity);
            // Event listening is off and updates are suspended while positions and style are
            // replaced.
            track.ListenToEvents = false;
            track.SuspendUpdate();
            track.Positions.Clear();
            track.Positions.AddRange(Filters.PointReduction(activity, activity.TrackPoints, 10d));
            track.Color = color;
            track.Weight = 3;
            track.Opacity = 1;
            track.StopsVisible = true;
            track.DirectionVisible = false;
            track.FinishVisible = false;
            track.StartVisible = false;
            track.ResumeUpdate();
            track.Map = map;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // The drop-down button's own click runs the first menu item, the track export.
            mnuActivityExport.ItemLinks [0].Item.PerformClick();
        }
        
        private void bmiExportTrack_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passes the nested activity, the one holding this dialog's edits, not the original.
            Context.MainModule.ExportActivity(new List<Activity>() { activity });
        }

        private void bmiExportCourse_ItemClick(object sender, ItemClickEventArgs e)
        {
            Context.MainModule.CreateCourse(new List<Activity>() { activity });
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.btnExport = new DevExpress.XtraEditors.DropDownButton();
            this.mnuActivityExport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bmiExportTrack = new DevExpress.XtraBars.BarButtonItem();
            this.bmiExportCourse = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnStart = new DevExpress.XtraEditors.SimpleButton();
            this.lblMovingTime = new DevExpress.XtraEditors.LabelControl();
            this.lblStoppedTime = new DevExpress.XtraEditors.LabelControl();
            this.txtStoppedTime = new DevExpress.XtraEditors.LabelControl();
            this.txtMovingTime = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalTime = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalTime = new DevExpress.XtraEditors.LabelControl();
            this.pnlMap = new DevExpress.XtraEditors.GroupControl();
            this.map = new TomShane.Velratec.Map.MapControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnuActivityExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMap)).BeginInit();
            this.pnlMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.Controls.Add(this.btnExport);
            this.pnlMain.Controls.Add(this.btnStart);
            this.pnlMain.Controls.Add(this.lblMovingTime);
            this.pnlMain.Controls.Add(this.lblStoppedTime);
            this.pnlMain.Controls.Add(this.txtStoppedTime);
            this.pnlMain.Controls.Add(this.txtMovingTime);
            this.pnlMain.Controls.Add(this.txtTotalTime);
            this.pnlMain.Controls.Add(this.lblTotalTime);
            this.pnlMain.Controls.Add(this.pnlMap);
            this.pnlMain.Location = new System.Drawing.Point(8, 88);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(597, 417);
            this.pnlMain.TabIndex = 0;
            // 
            // btnExport
            // 
            this.btnExport.DropDownControl = this.mnuActivityExport;
            this.btnExport.Location = new System.Drawing.Point(496, 28);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(80, 24);
            this.btnExport.TabIndex = 0;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // mnuActivityExport
            // 
            this.mnuActivityExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiExportTrack),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiExportCourse)});
            this.mnuActivityExport.Manager = this.barManager1;
            this.mnuActivityExport.Name = "mnuActivityExport";
            this.mnuActivityExport.ShowCaption = true;
            // 
            // bmiExportTrack
            // 
            this.bmiExportTrack.Caption = "-";
            this.bmiExportTrack.Id = 0;
            this.bmiExportTrack.Name = "bmiExportTrack";
            this.bmiExportTrack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiExportTrack_ItemClick);
            // 
            // bmiExportCourse
            // 
            this.bmiExportCourse.Caption = "-";
            this.bmiExportCourse.Id = 1;
            this.bmiExportCourse.Name = "bmiExportCourse";
            this.bmiExportCourse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiExportCourse_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bmiExportTrack,
            this.bmiExportCourse});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(614, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 545);
            this.barDockControlBottom.Size = new System.Drawing.Size(614, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 545);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(614, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 545);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(496, 56);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(80, 24);
            this.btnStart.TabIndex = 1;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lblMovingTime
            // 
            this.lblMovingTime.Location = new System.Drawing.Point(16, 40);
            this.lblMovingTime.Name = "lblMovingTime";
            this.lblMovingTime.Size = new System.Drawing.Size(4, 13);
            this.lblMovingTime.TabIndex = 2;
            this.lblMovingTime.Text = "-";
            // 
            // lblStoppedTime
            // 
            this.lblStoppedTime.Location = new System.Drawing.Point(16, 64);
            this.lblStoppedTime.Name = "lblStoppedTime";
            this.lblStoppedTime.Size = new System.Drawing.Size(4, 13);
            this.lblStoppedTime.TabIndex = 2;
            this.lblStoppedTime.Text = "-";
            // 
            // txtStoppedTime
            // 
            this.txtStoppedTime.Location = new System.Drawing.Point(128, 64);
            this.txtStoppedTime.Name = "txtStoppedTime";
            this.txtStoppedTime.Size = new System.Drawing.Size(38, 13);
            this.txtStoppedTime.TabIndex = 2;
            this.txtStoppedTime.Text = "0:00:00";
            // 
            // txtMovingTime
            // 
            this.txtMovingTime.Location = new System.Drawing.Point(128, 40);
            this.txtMovingTime.Name = "txtMovingTime";
            this.txtMovingTime.Size = new System.Drawing.Size(38, 13);
            this.txtMovingTime.TabIndex = 2;
            this.txtMovingTime.Text = "0:00:00";
            // 
            // txtTotalTime
            // 
            this.txtTotalTime.Location = new System.Drawing.Point(128, 16);
            this.txtTotalTime.Name = "txtTotalTime";
            this.txtTotalTime.Size = new System.Drawing.Size(38, 13);
            this.txtTotalTime.TabIndex = 2;
            this.txtTotalTime.Text = "0:00:00";
            // 
            // lblTotalTime
            // 
            this.lblTotalTime.Location = new System.Drawing.Point(16, 16);
            this.lblTotalTime.Name = "lblTotalTime";
            this.lblTotalTime.Size = new System.Drawing.Size(4, 13);
            this.lblTotalTime.TabIndex = 2;
            this.lblTotalTime.Text = "-";
            // 
            // pnlMap
            // 
            this.pnlMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMap.Controls.Add(this.map);
            this.pnlMap.Location = new System.Drawing.Point(16, 88);
            this.pnlMap.Name = "pnlMap";
            this.pnlMap.Size = new System.Drawing.Size(564, 312);
            this.pnlMap.TabIndex = 1;
            this.pnlMap.Text = "Map";
            // 
            // map
            // 
            this.map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.map.Draggable = true;
            this.map.Location = new System.Drawing.Point(2, 21);
            this.map.Mode = TomShane.Velratec.Map.MapMode.Default;
            this.map.Name = "map";
            this.map.Size = new System.Drawing.Size(560, 289);
            this.map.TabIndex = 0;
            this.map.Zoom = 8;
            // 
            // StopCleanupView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "";
            this.ClientSize = new System.Drawing.Size(614, 545);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StopCleanupView";
            this.Text = "";
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnuActivityExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMap)).EndInit();
            this.pnlMap.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
