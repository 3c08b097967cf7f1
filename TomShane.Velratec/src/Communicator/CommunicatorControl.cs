// The program's side of Garmin's Communicator browser plug-in, which talked to a GPS unit. Neither
// the plug-in nor a unit can be had here: the device is the stand-in of stubs/GarminDevice, a folder
// of activity files named by the "DeviceFolder" setting in the appSettings of the program's config
// file (where ConfigFile keeps its settings); a relative path is taken from the program's folder.
// The plug-in answered through callbacks; here they are called before each method returns.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garmin.Device;
using TomShane.Velratec.Core;

namespace TomShane.Velratec.Communicator
{
	/// <summary>
	/// Every method calls its callback before returning. When reading fails, Error is raised
	/// instead and the callback is not called at all.
	/// </summary>
	public class CommunicatorControl : UserControl
	{
		public const string FolderSetting = "DeviceFolder";

		public event EventHandler<ExceptionEventArgs> Error;
		public event EventHandler<EventArgs> Initialized;

		CommunicatorDevice device;

		public void Init()
		{
			// There is no plug-in to wait for, so Initialized is raised at once, inside Init.
			if (Initialized != null)
				Initialized(this, EventArgs.Empty);
		}

		/// <summary>
		/// Finds the connected devices: the device folder, when it is set and exists.
		/// </summary>
		public void GetDevices(Action<List<CommunicatorDevice>> callback)
		{
			List<CommunicatorDevice> devices = new List<CommunicatorDevice>();
			string folder = ConfigurationManager.AppSettings[FolderSetting];
			if (!string.IsNullOrEmpty(folder))
			{
				// Path.Combine returns the setting unchanged when it is already rooted, so an
				// absolute folder is used as given.
				folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
				// A missing folder gives an empty list, not an error.
				if (Directory.Exists(folder))
					devices.Add(new CommunicatorDevice(new DeviceFolder(folder)));
			}
			callback(devices);
		}

		public void SetDevice(CommunicatorDevice device)
		{
			this.device = device;
		}

		public void GetDeviceFiles(CommunicatorDevice device, Action<List<CommunicatorFile>> callback)
		{
			List<CommunicatorFile> files;
			try
			{
				files = device.Unit.ListFiles().Select(x => new CommunicatorFile { Id = x.Key, Date = x.Value }).ToList();
			}
			catch (Exception e)
			{
				OnError(e);
				return;
			}
			callback(files);
		}

		/// <summary>
		/// Reads a file from the device into the temporary folder; the callback gets its id and local path.
		/// </summary>
		public void GetDeviceFile(string id, CommunicatorDevice device, Action<string, string> callback)
		{
			// Ids use '/' separators and become subfolders of the temporary Device folder, e.g.
			// "a/b.fit" becomes Device\a\b.fit on Windows.
			string path = Path.Combine(Utilities.GetBaseTempDir(), "Device", id.Replace('/', Path.DirectorySeparatorChar));
			try
			{
				byte[] data = device.Unit.ReadFile(id);
				// The id may carry subfolders, so the file's own folder is created before writing.
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, data);
			}
			catch (Exception e)
			{
				OnError(e);
				return;
			}
			callback(id, path);
		}

		/// <summary>
		/// Nothing runs in the background here; the callback is called at once.
		/// </summary>
		public void CancelOperations(Action callback)
		{
			callback();
		}

		void OnError(Exception e)
		{
			if (Error != null)
				Error(this, new ExceptionEventArgs(e));
		}
	}
}
