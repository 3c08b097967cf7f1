/*
 * Sync states New, Existing, Deleted and Error with LookupValue keys; New is the default.
 */
namespace TomShane.Velratec
{
	enum SyncStatus
	{
		[LookupValue("SyncStatus.New")]
		New = 0,
		[LookupValue("SyncStatus.Existing")]
		Existing = 1,
		[LookupValue("SyncStatus.Deleted")]
		Deleted = 2,
		[LookupValue("SyncStatus.Error")]
		Error = 3
	}
}
