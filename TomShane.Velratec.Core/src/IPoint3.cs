/*
 * A read-only point with three coordinates in world space.
 */
namespace TomShane.Velratec.Core
{
	public interface IPoint3
	{
        double X { get; }
        double Y { get; }
        double Z { get; }
	}

}
