using Garmin.Device;

namespace TomShane.Velratec.Communicator
{
	/// <summary>
	/// A GPS unit found by the communicator.
	/// </summary>
	public class CommunicatorDevice
	{
		/// <summary>
		/// Internal, so devices are made within this assembly, by GetDevices.
		/// </summary>
		internal CommunicatorDevice(DeviceFolder unit)
		{
			Unit = unit;
		}

		internal DeviceFolder Unit { get; private set; }

		/// <summary>
		/// The device itself, the value of a lookup list of devices.
		/// </summary>
		public CommunicatorDevice This { get { return this; } }

		/// <summary>
		/// The folder's path serves as the id. The import dialog shows it as the device.
		/// </summary>
		public string Id { get { return Unit.Path; } }
		public string Name { get { return Unit.Name; } }
		public string Version { get { return Unit.Version; } }
		public bool FileBased { get { return Unit.FileBased; } }
		public bool SupportsFit { get { return Unit.SupportsFit; } }
		public bool SupportsTcx { get { return Unit.SupportsTcx; } }
		public bool SupportsGpx { get { return Unit.SupportsGpx; } }
	}
}
