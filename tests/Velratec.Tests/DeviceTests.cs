using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TomShane.Velratec.Communicator;
using TomShane.Velratec.Core;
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
}
