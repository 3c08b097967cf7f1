/*
 * Win32 interop declarations: a user32 cursor loader and two wininet connectivity calls, which
 * Utilities.GetConnectionState calls in sequence.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TomShane.Velratec.Core
{
	static class NativeMethods
	{

		[DllImport("user32.dll", EntryPoint= "LoadCursor")]
		public static extern IntPtr LoadCursor(IntPtr hInstance, IntPtr lpCursorName);

		/// <summary>
		/// This cursor is created once, when the class is first used, from a system cursor loaded
		/// with a null module handle.
		/// </summary>
		public static Cursor HandCursor = new Cursor(LoadCursor(IntPtr.Zero, new IntPtr(32649)));

		[DllImport("wininet.dll", CharSet =CharSet.Auto, SetLastError=true)]
		public static extern bool InternetGetConnectedState(out ConnectionStates flags, int reserved);
		[DllImport("wininet.dll", CharSet =CharSet.Unicode, SetLastError=true)]
		public static extern bool InternetCheckConnection(string host, int flags, int reserved);

		[Flags]
		public enum ConnectionStates : int
		{
			Configured = 0x40,
			Lan = 0x2,
			Modem = 0x1,
			ModemBusy = 0x8,
			Offline = 0x20,
			Proxy = 0x4,
			RasInstalled = 0x10
		}
	}

}
