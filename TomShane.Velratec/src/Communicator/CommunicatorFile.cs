using System;

namespace TomShane.Velratec.Communicator
{
	/// <summary>
	/// An activity file on a device: its id there, the local path once it is read.
	/// </summary>
	public class CommunicatorFile
	{
		/// <summary>
		/// Replaced by the local path once the file is read.
		/// </summary>
		public string Id { get; set; }
		public DateTime Date { get; set; }
	}
}
