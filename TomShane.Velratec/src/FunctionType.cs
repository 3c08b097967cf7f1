/*
 * Aggregates numbered 0–3 in the same order as OverviewFunction, so casts between the two keep
 * their meaning.
 */
namespace TomShane.Velratec
{
    enum FunctionType
    {
        Sum,
		Avg,
		Min,
		Max
    }
}
