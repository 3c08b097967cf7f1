using System;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	/// <summary>
	/// A button edit whose value is a TimeSpan, shown and typed as hours:minutes:seconds (hours may pass 24).
	/// </summary>
	class TimeSpanEdit : ButtonEdit
	{
		public TimeSpanEdit()
		{
			this.FormatEditValue += (sender, e) =>
			{
				if (e.Value is TimeSpan)
				{
					TimeSpan time = (TimeSpan)e.Value;
					e.Value = string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
					e.Handled = true;
				}
			};
			this.ParseEditValue += (sender, e) =>
			{
				TimeSpan time;
				if (e.Value is string && TryParse((string)e.Value, out time))
				{
					e.Value = time;
					e.Handled = true;
				}
			};
		}

		/// <summary>
		/// Reads "h:mm:ss", "h:mm" or "h" into a time.
		/// </summary>
		internal static bool TryParse(string text, out TimeSpan time)
		{
			time = TimeSpan.Zero;
			string[] parts = text.Trim().Split(':');
			if (parts.Length > 3)
				return false;
			double seconds = 0;
			for (int i = 0; i < 3; i++)
			{
				int value = 0;
				if (i < parts.Length && !int.TryParse(parts[i], out value))
					return false;
				seconds = seconds * 60 + value;
			}
			time = TimeSpan.FromSeconds(seconds);
			return true;
		}
	}
}
