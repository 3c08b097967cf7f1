namespace TomShane.Velratec
{
	/// <summary>
	/// The colours (ARGB) given to the zones when they are set to their defaults, from the lowest zone to the highest.
	/// </summary>
	static class DefaultData
	{
		/// <summary>
		/// unchecked lets an opaque ARGB value (alpha 0xFF) above int.MaxValue wrap to a negative
		/// int.
		/// </summary>
		public const int ZoneColor1 = unchecked((int)0xFF9ECAE1);
		public const int ZoneColor2 = unchecked((int)0xFF4292C6);
		public const int ZoneColor3 = unchecked((int)0xFF74C476);
		public const int ZoneColor4 = unchecked((int)0xFFFDD049);
		public const int ZoneColor5 = unchecked((int)0xFFFD8D3C);
		public const int ZoneColor6 = unchecked((int)0xFFE31A1C);
		public const int ZoneColor7 = unchecked((int)0xFF8C2D9E);
	}
}
