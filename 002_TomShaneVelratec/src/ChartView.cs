using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraCharts;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    /// <summary>
    /// The chart of the activities' track data: the chart the module draws its series in, and below it
    /// the list of the charted activities.
    /// </summary>
    internal partial class ChartView : DocumentView, IActivityDocumentView
    {
        Strip selectionStrip;
        double dragStart = double.NaN;

        public ChartView()
        {
            InitializeComponent();
            rbcMain.DefaultCategory.Pages.Add(rbpChart);
            chtMain.MouseDown += chtMain_MouseDown;
            chtMain.MouseMove += chtMain_MouseMove;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        public new ChartModule Module
        {
            get { return base.Module as ChartModule; }
        }

        public ChartControl Chart
        {
            get { return chtMain; }
        }

        public ActivityListPage Grid
        {
            get { return grdActivities; }
        }

        public override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
            Text = Strings["View.Title"];
            rbpChart.Text = Strings["RibbonPage.Chart"];
            rbgChart.Text = Strings["RibbonGroup.Chart"];
            bmiPresets.Caption = Strings["Button.Presets"];
        }

        /// <summary>
        /// The chart starts with the preset it showed last, else the first one; with none, a preset of the elevation is made.
        /// </summary>
        protected override void OnLoadOptions()
        {
            base.OnLoadOptions();
            ChartPreset preset = Module.Session.GetObjectByKey<ChartPreset>(Context.Options["ChartView.Preset", true].ToInt(0))
                ?? new XPCollection<ChartPreset>(Module.Session).FirstOrDefault();
            if (preset == null)
            {
                preset = new ChartPreset(Module.Session);
                preset.Items.Add(new ChartPresetItem(Module.Session) { Data = ChartData.Elevation });
                Module.Session.CommitChanges();
            }
            Module.Preset = preset;
        }

        protected override void OnSaveOptions()
        {
            base.OnSaveOptions();
            if (Module != null && Module.Preset != null)
            {
                Context.Options["ChartView.Preset", true].Value = Module.Preset.Id;
                Context.Options.SaveChanges();
            }
        }

        /// <summary>
        /// Lists the activities the chart shows.
        /// </summary>
        public void SetupActivityList()
        {
            grdActivities.GridView.GridControl.DataSource = Module.Activities.ToList();
        }

        /// <summary>
        /// Marks the selected part of the track on the argument axis.
        /// </summary>
        public void DrawSelection(TrackSelection selection)
        {
            XYDiagram diagram = chtMain.Diagram as XYDiagram;
            if (diagram == null)
                return;
            if (selectionStrip != null)
                diagram.AxisX.Strips.Remove(selectionStrip);
            selectionStrip = null;
            chtMain.Invalidate();

            if (selection == null || selection.Start == null || selection.End == null || Module.Preset == null)
                return;

            bool distance = Module.Preset.Argument == ChartArgument.Distance;
            double start = distance ? selection.Start.Distance : selection.Start.ElapsedTime.TotalSeconds;
            double end = distance ? selection.End.Distance : selection.End.ElapsedTime.TotalSeconds;
            selectionStrip = new Strip("Selection", System.Math.Min(start, end), System.Math.Max(start, end));
            selectionStrip.Color = ChartModule.SelectionColor;
            diagram.AxisX.Strips.Add(selectionStrip);
            chtMain.Invalidate();
        }

        /// <summary>
        /// A drag over the chart selects that part of the first activity's track.
        /// </summary>
        private void chtMain_MouseDown(object sender, MouseEventArgs e)
        {
            XYDiagram diagram = chtMain.Diagram as XYDiagram;
            dragStart = e.Button == MouseButtons.Left && diagram != null ? diagram.PointToDiagram(e.Location).NumericalArgument : double.NaN;
        }

        private void chtMain_MouseMove(object sender, MouseEventArgs e)
        {
            XYDiagram diagram = chtMain.Diagram as XYDiagram;
            if (e.Button != MouseButtons.Left || double.IsNaN(dragStart) || diagram == null || Module.CurrentActivity == null || Module.Preset == null)
                return;
            DiagramCoordinates end = diagram.PointToDiagram(e.Location);
            if (!end.IsEmpty)
                Module.Selection = new TrackSelection(Module, Module.CurrentActivity, PointAt(dragStart), PointAt(end.NumericalArgument));
        }

        // the track point nearest an argument of the chart, as DrawSelection places points
        private TrackPoint PointAt(double argument)
        {
            bool distance = Module.Preset.Argument == ChartArgument.Distance;
            return Module.CurrentActivity.TrackPoints.OrderBy(x => Math.Abs((distance ? x.Distance : x.ElapsedTime.TotalSeconds) - argument)).First();
        }

        private void bmiPresets_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.ShowPresets();
        }
    }
}
