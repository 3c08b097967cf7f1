// Stand-in for Garmin's FIT SDK (Dynastream.Fit), written from Velratec's calls alone.
using System.Collections.Generic;

namespace Dynastream.Fit
{
	public static class MesgNum
	{
		public const ushort Lap = 19;
		public const ushort Record = 20;
		public const ushort Event = 21;
	}

	/// <summary>A field of a data message: its number and its value as the profile reads it.</summary>
	public class Field
	{
		private readonly object value;

		public byte Num { get; private set; }

		public Field(byte num, object value)
		{
			Num = num;
			this.value = value;
		}

		public object GetValue()
		{
			return value;
		}
	}

	public class Mesg
	{
		public List<Field> fields = new List<Field>();

		public ushort Num { get; private set; }

		public Mesg(ushort num)
		{
			Num = num;
		}
	}

	public class MesgEventArgs : System.EventArgs
	{
		public Mesg mesg;

		public MesgEventArgs(Mesg mesg)
		{
			this.mesg = mesg;
		}
	}

	public delegate void MesgEventHandler(object sender, MesgEventArgs e);

	/// <summary>Passes on every message the decoder reads.</summary>
	public class MesgBroadcaster
	{
		public event MesgEventHandler MesgEvent;

		public void OnMesg(object sender, MesgEventArgs e)
		{
			if (MesgEvent != null)
				MesgEvent(sender, e);
		}
	}

	/// <summary>A FIT time stamp: seconds since 1989-12-31 00:00 UTC.</summary>
	public class DateTime
	{
		private static readonly System.DateTime epoch = new System.DateTime(1989, 12, 31, 0, 0, 0, System.DateTimeKind.Utc);
		private readonly uint timeStamp;

		public DateTime(uint timeStamp)
		{
			this.timeStamp = timeStamp;
		}

		public System.DateTime GetDateTime()
		{
			return epoch.AddSeconds(timeStamp);
		}
	}
}
