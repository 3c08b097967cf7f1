namespace TomShane.Velratec
{
	/// <summary>
	/// The texts of one section of the strings file: a form's own texts or one of Global's lists.
	/// </summary>
	class Localization
	{
		private string section;

		public Localization(string section)
		{
			this.section = section;
		}

		public string this[string key]
		{
			get { return Global.GetText(this.section, key); }
		}

		/// <summary>
		/// Appends the suffix to the looked-up text, for example a trailing colon after a label.
		/// </summary>
		public string this[string key, string suffix]
		{
			get { return this[key] + suffix; }
		}
	}
}
