/*
 * What is synced: Activity (0, the default) or Health.
 */
namespace TomShane.Velratec
{
	enum SyncType
	{
		Activity = 0,
		Health = 1
	}
}
