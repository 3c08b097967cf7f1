namespace TomShane.Velratec
{
	/// <summary>
	/// The kinds of record template (RecordTemplate.Type): Distance records the best result near a set value
	/// (distance, time, elevation gain); Maximum records the largest value (longest distance, time, highest climb).
	/// </summary>
	static class RecordType
	{
		/// <summary>
		/// ApplyChanges picks Distance for the four value criteria, otherwise Maximum.
		/// </summary>
		public const byte Distance = 0;
		public const byte Maximum = 1;
	}
}
