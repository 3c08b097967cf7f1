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
			File.WriteAllBytes(Path.Combine(folder, "Activities", "ride.FIT"), new byte[] { 14, 16, 1, 2 });
			File.WriteAllText(Path.Combine(folder, "lap.tcx"), "<TrainingCenterDatabase/>");
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not an activity");
			var stamp = new DateTime(2012, 6, 2, 10, 30, 15);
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

		// clicks OK of the next dialog of type T once it is ready
		private void Answer<T>(Func<T, bool> ready) where T : DialogView
		{
			Answer(ready, x => { });
		}

		[Fact]
		public void ListsTheDevicesActivityFilesAndImportsThemIntoTheProject()
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device");
			Directory.CreateDirectory(Path.Combine(folder, "Activities"));
			string file = Path.Combine(folder, "Activities", "ride.gpx");
			File.WriteAllText(file, Ride);
			var stamp = new DateTime(2026, 5, 1, 10, 30, 15);
			File.SetLastWriteTime(file, stamp);

			try
			{
				var project = new Project(Context.Session) { Name = "Device", Created = DateTime.Now };
				Context.Session.CommitChanges();
				module.OpenProject(project.Id);

				// the device dialog is ready once the stand-in is listed and chosen; its OK reads the files
				Answer<DeviceImportView>(x => OkButton(x).Enabled);
				Answer<ActivityImportView>(x => x.Tracks.Count == 1);
				typeof(MainView).GetMethod("bmiActivityImportDevice_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module.View, new object[] { null, null });

				Activity activity = Context.CurrentProject.Activities.Single();
				Assert.Equal("Morning ride", activity.Name);
				Assert.Equal(3, activity.PointCount);
				Assert.Equal(new DateTime(2026, 5, 1, 8, 0, 0), activity.Date.ToUniversalTime());
				Assert.InRange(activity.Distance, 100, 200);
				// the device's file time is what the import is known by
				Assert.Equal(SyncStatus.Existing, SyncObject.GetSyncStatus(true, SyncType.Activity, stamp));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
