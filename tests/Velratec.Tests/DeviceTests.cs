/*
 * Tests of importing from the folder that stands in for a device. The first test drives
 * CommunicatorControl's callback chain directly: Init raises Initialized, whose handler asks for
 * devices, then for that device's files, then for each file. All the asserts after Init rely on
 * the whole chain having run by the time Init returns. The second test goes through the main
 * window's device dialog twice and checks which rides are imported and how the second listing
 * marks them. Both create the Device folder under the test base directory and delete it in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TomShane.Velratec.Communicator;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	public class DeviceImportTests
	{
		[Fact]
		public void ActivityFilesOfTheDeviceFolderAreListedAndRead()
		{
			// the folder the tests' config file names as the device (App.config)
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device");
			Directory.CreateDirectory(Path.Combine(folder, "Activities"));
			File.WriteAllText(Path.Combine(folder, "Activities", "ride.gpx"), "<gpx/>");
			// These bytes do not form a readable FIT file, yet reading the file must still give
			// back exactly these four bytes.
			File.WriteAllBytes(Path.Combine(folder, "Activities", "ride.FIT"), new byte[] { 14, 16, 1, 2 });
			File.WriteAllText(Path.Combine(folder, "lap.tcx"), "<TrainingCenterDatabase/>");
			// Not a FIT, TCX or GPX file, so it must not be listed.
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not an activity");
			var stamp = new DateTime(2012, 6, 2, 10, 30, 15);
			// The tcx file has no Trackpoint, so its listed time is its write time cut to the
			// second. The extra 400 ms must not show.
			File.SetLastWriteTime(Path.Combine(folder, "lap.tcx"), stamp.AddMilliseconds(400));
			try
			{
				// DeviceImportView's path: init, devices, files of the chosen device, each file read
				using (var communicator = new CommunicatorControl())
				{
					var errors = new List<Exception>();
					var imported = new List<ImportFileInfo>();
					communicator.Error += (s, e) => errors.Add(e.Exception);
					communicator.Initialized += (s, e) => communicator.GetDevices(devices =>
					{
						var device = devices.Single(x => x.SupportsTcx || (x.SupportsFit && x.FileBased) || (x.SupportsGpx && x.FileBased));
						Assert.Equal(Path.GetFullPath(folder), device.Id);
						communicator.SetDevice(device);
						communicator.GetDeviceFiles(device, files =>
						{
							// The files come in ordinal order. "Activities/ride.FIT" is before
							// "Activities/ride.gpx" because 'F' sorts before 'g', and both are
							// before "lap.tcx" because 'A' sorts before 'l'.
							Assert.Equal(new[] { "Activities/ride.FIT", "Activities/ride.gpx", "lap.tcx" }, files.Select(x => x.Id));
							Assert.Equal(stamp, files[2].Date);
							foreach (var file in files)
								communicator.GetDeviceFile(file.Id, device, (id, path) =>
									imported.Add(new ImportFileInfo { FileName = path, SyncStamp = files.Find(x => x.Id == id).Date }));
						});
					});
					communicator.Init();

					Assert.Empty(errors);
					Assert.Equal(3, imported.Count);
					Assert.Equal(new byte[] { 14, 16, 1, 2 }, File.ReadAllBytes(imported[0].FileName));
					Assert.Equal("<TrainingCenterDatabase/>", File.ReadAllText(imported[2].FileName));
					Assert.Equal(stamp, imported[2].SyncStamp);
					// Files read from the device are written under the base temp folder before
					// they are handed over.
					Assert.StartsWith(Utilities.GetBaseTempDir(), imported[0].FileName);

					// a file gone from the device is reported, not handed over
					communicator.GetDevices(devices => communicator.GetDeviceFile("gone.fit", devices[0], (id, path) => imported.Add(null)));
					Assert.Single(errors);
					Assert.Equal(3, imported.Count);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}

	// the device dialog of the main window lists the stand-in device's activity files and the chosen one is imported
	public class DeviceImportViewTests : MainWindowFixture
	{
		private const string Ride = @"<?xml version=""1.0""?>
<gpx version=""1.1"" xmlns=""http://www.topografix.com/GPX/1/1"">
 <trk><name>Morning ride</name><trkseg>
  <trkpt lat=""50"" lon=""14""><ele>100</ele><time>2026-05-01T08:00:00Z</time></trkpt>
  <trkpt lat=""50"" lon=""14.001""><ele>110</ele><time>2026-05-01T08:00:10Z</time></trkpt>
  <trkpt lat=""50"" lon=""14.002""><ele>105</ele><time>2026-05-01T08:00:20Z</time></trkpt>
 </trkseg></trk>
</gpx>";

		// the device dialog is ready once the stand-in is listed and chosen; its OK reads the files, whose tracks choose ticks
		private void ImportFromDevice(Action<ActivityImportView> choose)
		{
			Answer<DeviceImportView>(x => OkButton(x).Enabled, x => { });
			Answer<ActivityImportView>(x => x.Tracks.Count == 4, choose);
			// The private menu handler is invoked by reflection with null arguments, standing for
			// a click on the menu item.
			typeof(MainView).GetMethod("bmiActivityImportDevice_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module.View, new object[] { null, null });
		}

		[Fact]
		public void ListsTheDevicesActivityFilesAndImportsThemIntoTheProject()
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device");
			Directory.CreateDirectory(Path.Combine(folder, "Activities"));
			// four rides copied onto the device in one go: their files share one write time
			var copied = DateTime.Now;
			for (int i = 1; i <= 4; i++)
			{
				string file = Path.Combine(folder, "Activities", "ride" + i + ".gpx");
				// Renames each ride and moves its hour, so ride i starts at hour i UTC. Because
				// all the write times match, the listing tells the files apart by these first
				// track-point times.
				File.WriteAllText(file, Ride.Replace("Morning ride", "Ride " + i).Replace("T08:", "T0" + i + ":"));
				File.SetLastWriteTime(file, copied);
			}

			try
			{
				var project = new Project(Context.Session) { Name = "Device", Created = DateTime.Now };
				Context.Session.CommitChanges();
				module.OpenProject(project.Id);

				// Unticks the third and fourth rides, so only "Ride 1" and "Ride 2" are imported.
				ImportFromDevice(x => x.Tracks[2].Import = x.Tracks[3].Import = false);
				List<Activity> activities = Context.CurrentProject.Activities.OrderBy(x => x.Name).ToList();
				Assert.Equal(new[] { "Ride 1", "Ride 2" }, activities.Select(x => x.Name));
				// Three points lie 0.001 degrees of longitude apart at latitude 50, each step
				// about 71.6 m, so about 143 m in all, within 100 to 200.
				Assert.Equal(3, activities[0].PointCount);
				Assert.Equal(new DateTime(2026, 5, 1, 1, 0, 0), activities[0].Date.ToUniversalTime());
				Assert.InRange(activities[0].Distance, 100, 200);

				// once the two imported are deleted, the two never imported are still new and ticked
				activities.ForEach(module.DeleteActivity);
				var tracks = new List<ActivityImportView.ImportTrack>();
				ImportFromDevice(x => tracks.AddRange(x.Tracks));
				// The two rides deleted after import are listed as Deleted and left unticked. The
				// other two are New and ticked, so a choice that changes nothing imports them.
				Assert.Equal(new[] { SyncStatus.Deleted, SyncStatus.Deleted, SyncStatus.New, SyncStatus.New }, tracks.Select(x => x.Track.Status).ToArray());
				Assert.Equal(new[] { false, false, true, true }, tracks.Select(x => x.Import));
				Assert.Equal(new[] { "Ride 3", "Ride 4" }, Context.CurrentProject.Activities.Select(x => x.Name).OrderBy(x => x));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
