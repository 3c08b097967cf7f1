/*
 * Provides the program's named images as static properties, each built by Blank at a fixed size:
 * 16, 32 or 64 pixels square, or 480 by 360. Every get creates a new Bitmap, so two reads give two
 * separate objects and the caller owns and disposes each one. Only SplashScreen paints its image,
 * filling it white before returning it.
 */
using System.Drawing;

namespace TomShane.Velratec.Properties
{
	/// <summary>
	/// The program's images. The original images are not at hand: each is a blank placeholder of its size.
	/// </summary>
	static class Resources
	{
		/// <summary>
		/// A Bitmap made this way is 32-bit ARGB with every pixel fully transparent, and nothing is
		/// drawn on it here.
		/// </summary>
		private static Bitmap Blank(int width, int height)
		{
			return new Bitmap(width, height);
		}

		/// <summary>
		/// Each read allocates a new image, so code that reads one of these often, such as a paint
		/// handler, should keep the result instead of reading again.
		/// </summary>
		internal static Bitmap AlertChallenges { get { return Blank(32, 32); } }
		internal static Bitmap AlertChecks { get { return Blank(32, 32); } }
		internal static Bitmap AlertEquipment { get { return Blank(32, 32); } }
		internal static Bitmap AlertItem { get { return Blank(32, 32); } }
		internal static Bitmap Calc { get { return Blank(16, 16); } }
		internal static Bitmap ChallengeCompleted { get { return Blank(64, 64); } }
		internal static Bitmap ChallengeFailed { get { return Blank(64, 64); } }
		internal static Bitmap ChartSplit { get { return Blank(16, 16); } }
		internal static Bitmap Down { get { return Blank(16, 16); } }
		internal static Bitmap Lock { get { return Blank(16, 16); } }
		internal static Bitmap MovementOnly { get { return Blank(16, 16); } }
		internal static Bitmap OpenEye { get { return Blank(16, 16); } }
		internal static Bitmap Records { get { return Blank(32, 32); } }
		internal static Bitmap RecordsImage { get { return Blank(64, 64); } }
		internal static Bitmap Refresh { get { return Blank(16, 16); } }
		internal static Bitmap StateGreen { get { return Blank(16, 16); } }
		internal static Bitmap StateRed { get { return Blank(16, 16); } }
		internal static Bitmap StateYellow { get { return Blank(16, 16); } }
		internal static Bitmap SummaryCount { get { return Blank(16, 16); } }
		internal static Bitmap SummaryDistance { get { return Blank(16, 16); } }
		internal static Bitmap SummaryTime { get { return Blank(16, 16); } }
		internal static Bitmap Time { get { return Blank(16, 16); } }
		internal static Bitmap Unlock { get { return Blank(16, 16); } }
		internal static Bitmap Up { get { return Blank(16, 16); } }
		internal static Bitmap Views { get { return Blank(16, 16); } }
		internal static Bitmap Views_ { get { return Blank(32, 32); } }
		internal static Bitmap Warning { get { return Blank(64, 64); } }
		internal static Bitmap SplashScreen
		{
			get
			{
				// opaque, so that the splash screen and About, which paint only this picture, hide what is under them
				Bitmap image = Blank(480, 360);
				// The Graphics is disposed before the image is returned, so the caller receives
				// the bitmap with no drawing surface left open on it.
				using (Graphics g = Graphics.FromImage(image))
					g.Clear(Color.White);
				return image;
			}
		}
	}
}
