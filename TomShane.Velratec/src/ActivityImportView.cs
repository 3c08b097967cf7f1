/*
 * Imports tracks from a list of files as activities of the current project. The caller fills
 * FileNames; once the dialog is shown, ReadTracks adds one grid row per track as the importer
 * reports it, with Import ticked for new ones. The user can untick rows, rename them and change
 * the defaults in the top panel, which are bound to Defaults. OK runs ImportActivities, which
 * builds an activity for each ticked row that has no error, applies Defaults, records its sync
 * state and then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using TomShane.Velratec.Weather;

namespace TomShane.Velratec
{
	// reads the tracks of the files, lists them with their sync state, and makes activities of the chosen ones
	internal partial class ActivityImportView : DialogView
	{
		/// <summary>
		/// One grid row around a source track; only Import and Name are editable, and Import starts
		/// ticked only when the track's status is New.
		/// </summary>
		internal class ImportTrack
		{
			public ImportTrack(SourceTrack track)
			{
				Track = track;
				Name = track.Name;
				Import = track.Status == SyncStatus.New;
			}

			public SourceTrack Track { get; private set; }
			public bool Import { get; set; }
			public string Name { get; set; }
			public DateTime Date { get { return Track.Date; } }
			public string FileName { get { return Track.FileName; } }
			public string Status { get { return Track.Status.ToLookupValue(); } }
			public string Message { get { return Track.Message; } }
		}

		private List<ImportFileInfo> fileNames = new List<ImportFileInfo>();
		/// <summary>
		/// This list is the grid's data source itself, so adding to it and refreshing the view
		/// shows the new row.
		/// </summary>
		private List<ImportTrack> tracks = new List<ImportTrack>();
		private XPCollection<ActivityRegion> regions;
		private XPCollection<EquipmentGroup> groups;

		public ActivityImportView()
		{
			InitializeComponent();
			Buttons = DialogButtons.Ok | DialogButtons.Cancel;
			// Equipment and region defaults are looked up in Context.Session, the session the new
			// activities are created in.
			Defaults = new ImportDefaultValues()
			{
				Category = Context.Options.DefaultActivityCategory,
				Conditions = Context.Options.DefaultActivityConditions,
				Event = Context.Options.DefaultActivityEvent,
				Color = Context.Options.DefaultActivityColor,
				Equipment = Context.Options.GetDefaultActivityEquipment(Context.Session),
				Region = Context.Options.GetDefaultActivityRegion(Context.Session)
			};
			grdTracks.DataSource = tracks;
		}

		public List<ImportFileInfo> FileNames
		{
			get { return fileNames; }
		}

		// the values the new activities get
		public ImportDefaultValues Defaults { get; private set; }

		public List<ImportTrack> Tracks
		{
			get { return tracks; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (regions != null) { regions.Dispose(); regions = null; }
				if (groups != null) { groups.Dispose(); groups = null; }
			}
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = Strings["View.Title"];
			Caption = Strings["View.Caption"];
			Description = Strings["View.Description"];
			lblRegion.Text = Global.Fields["Activity.Region", ":"];
			lblCategory.Text = Global.Fields["Activity.Category", ":"];
			lblEvent.Text = Global.Fields["Activity.Event", ":"];
			lblConditions.Text = Global.Fields["Activity.Conditions", ":"];
			lblEquipment.Text = Strings["Label.Equipment", ":"];
			lblColor.Text = Global.Fields["Activity.Color", ":"];
			colImport.Caption = Strings["Column.Import"];
			colName.Caption = Global.Fields["Activity.Name"];
			colDate.Caption = Global.Fields["Activity.Date"];
			colFileName.Caption = Strings["Column.FileName"];
			colStatus.Caption = Strings["Column.Status"];
			colMessage.Caption = Strings["Column.Message"];
		}

		protected override void OnSetupEditors()
		{
			base.OnSetupEditors();
			regions = new XPCollection<ActivityRegion>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, null);
			Helpers.SetupLookupEdit(ref txtRegion, regions.OrderBy(x => x.Name).ToList(), "This", "Name");
			txtRegion.DataBindings.Add("EditValue", Defaults, "Region");
			// Only equipment groups whose Visible is true are offered.
			groups = new XPCollection<EquipmentGroup>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, new BinaryOperator("Visible", true));
			Helpers.SetupLookupEdit(ref txtEquipment, groups.OrderBy(x => x.Name).ToList(), "This", "Name");
			txtEquipment.DataBindings.Add("EditValue", Defaults, "Equipment");
			Helpers.SetupLookupEdit(ref txtCategory, typeof(ActivityCategory));
			txtCategory.DataBindings.Add("EditValue", Defaults, "Category");
			Helpers.SetupLookupEdit(ref txtEvent, typeof(ActivityEvent));
			txtEvent.DataBindings.Add("EditValue", Defaults, "Event");
			Helpers.SetupLookupEdit(ref txtConditions, typeof(ActivityConditions));
			txtConditions.DataBindings.Add("EditValue", Defaults, "Conditions");
			txtColor.DataBindings.Add("EditValue", Defaults, "Color");
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			try
			{
				// Reading starts once the form is visible so rows appear as they arrive; finally
				// restores the cursor even if reading throws.
				Cursor = Cursors.WaitCursor;
				ReadTracks();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		// a track is known by the time the device gave its file, or else by its own start
		private static DateTime GetSyncDate(SourceTrack track)
		{
			// A SyncStamp of DateTime.MinValue counts as unset.
			return track.SyncStamp != DateTime.MinValue ? track.SyncStamp : track.Date;
		}

		internal void ReadTracks()
		{
			var importer = new TrackImporter();
			importer.TrackAdded += (sender, track) =>
			{
				if (track.Status != SyncStatus.Error)
					track.Status = SyncObject.GetSyncStatus(true, SyncType.Activity, GetSyncDate(track));
				tracks.Add(new ImportTrack(track));
				grvTracks.RefreshData();
				// Pumps messages between tracks so the grid repaints while the import runs on this
				// thread.
				Application.DoEvents();
			};
			importer.ImportTracks(fileNames);
		}

		// the chosen tracks become activities of the current project
		internal List<Activity> ImportActivities()
		{
			// Commits a pending edit in the grid, such as a checkbox just clicked, before the rows
			// are read.
			grvTracks.CloseEditor();
			var processor = new TrackProcessor(Context.Session);
			var activities = new List<Activity>();
			foreach (ImportTrack item in tracks.Where(x => x.Import && x.Track.Status != SyncStatus.Error))
			{
				Activity activity = processor.CreateActivity(item.Track);
				activity.Name = item.Name;
				activity.Category = Defaults.Category;
				activity.Event = Defaults.Event;
				activity.Conditions = Defaults.Conditions;
				activity.Color = Context.Options.UseCategoryColor ? Helpers.GetCategoryColor(Defaults.Category).ToArgb() : Defaults.Color;
				activity.Region = Defaults.Region;
				// Only a region with a weather station can replace the default conditions, and
				// only when an observation is returned.
				if (Defaults.Region != null && Defaults.Region.Station != null)
					activity.Conditions = GetConditions(Defaults.Region.Station, activity.Date, activity.Conditions);
				Context.CurrentProject.Activities.Add(activity);
				if (Defaults.Equipment != null)
					foreach (EquipmentLink link in Defaults.Equipment.EquipmentLinks)
						activity.ActivityEquipmentLinks.Add(new ActivityEquipmentLink(Context.Session) { Activity = activity, EquipmentItem = link.EquipmentItem });
				SyncObject.UpdateSync(activity, true, SyncType.Activity, GetSyncDate(item.Track), 0);
				activities.Add(activity);
			}

			if (activities.Count > 0)
			{
				// Runs after the loop so each linked item with a check count is checked once,
				// however many new activities use it.
				foreach (var equipment in activities.SelectMany(x => x.ActivityEquipmentLinks).Select(x => x.EquipmentItem).Distinct().Where(x => x.CheckCount > 0))
					equipment.PerformCheck();
				// Records and challenges are updated only when at least one activity was made.
				RecordTracker.Update(Context.Session);
				Helpers.PeformChallengeCheck();
			}
			return activities;
		}

		// the conditions of the station's observation nearest to the time, or the given ones when it has none
		private static ActivityConditions GetConditions(WeatherStation station, DateTime time, ActivityConditions conditions)
		{
			// Any failure of the service falls through to returning the given conditions.
			using (var service = new WeatherService(Context.Options.DetectProxy))
			{
				try
				{
					var weather = service.GetWeather(station.Name, time);
					if (weather != null)
						return (ActivityConditions)weather.Conditions;
				}
				catch
				{
					// Do not worry if the weather is not received
				}
			}
			return conditions;
		}

		protected override void OnOkButtonClick()
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// If importing throws, the cursor is still restored and the dialog is not closed.
				ImportActivities();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			base.OnOkButtonClick();
		}
	}
}
