namespace TomShane.Velratec
{
	/// <summary>
	/// The colours (ARGB) of the default zones, from the easiest zone to the hardest.
	/// </summary>
	static class DefaultData
	{
		public const int ZoneColor1 = unchecked((int)0xFF4A7EBB);
		public const int ZoneColor2 = unchecked((int)0xFF5EA64A);
		public const int ZoneColor3 = unchecked((int)0xFFB4C84A);
		public const int ZoneColor4 = unchecked((int)0xFFF0C23C);
		public const int ZoneColor5 = unchecked((int)0xFFEC8A32);
		public const int ZoneColor6 = unchecked((int)0xFFD9452F);
		public const int ZoneColor7 = unchecked((int)0xFF9C3A8C);
	}
}
