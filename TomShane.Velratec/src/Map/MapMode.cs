namespace TomShane.Velratec.Map
{
	/// <summary>
	/// The map styles of the original tile server. Without tiles (see MapControl) they all look the same.
	/// </summary>
	public enum MapMode
	{
		/// <summary>
		/// Stored by MapControl.Mode, which raises MapChanged whenever the value changes.
		/// </summary>
		Default,
		Roads,
		Terrain,
		Satellite,
		Hybrid,
		Streets,
		Cycle,
		Hiking
	}
}
