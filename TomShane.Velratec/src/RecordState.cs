/*
 * States of a record: None (0, the default), Confirmed or Discarded.
 */
namespace TomShane.Velratec
{
	enum RecordState
	{
		None = 0,
		Confirmed = 1,
		Discarded = 2,
	}
}
