/*
 * Delegate for an event that passes the sender and the SourceTrack that was added.
 */
namespace TomShane.Velratec
{
	delegate void TrackAddedEventHandler(object sender, SourceTrack track);
}
