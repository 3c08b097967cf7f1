
/*
 * Declares the two kinds of sample the track importer tells apart: general and GPS.
 */
namespace TomShane.Velratec
{
	internal partial class TrackImporter
	{
		#region private classes

		private enum SampleType
		{
			General,
			Gps
		}
		#endregion

	}
}
