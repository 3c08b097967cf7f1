using System;
using System.Collections.Generic;
using System.IO;

namespace TomShane.Velratec
{
	/// <summary>
	/// The program's texts, read from the strings file that ships beside the program.
	/// A key missing from a form's section is looked up in [Strings]; a key found nowhere is shown as it is.
	/// The file holds English only: the Czech language choice shows the same English texts.
	/// </summary>
	static class Global
	{
		/// <summary>
		/// The file is looked up in the program's own folder, not in the working directory.
		/// </summary>
		public const string FileName = "Strings.ini";

		public static readonly Localization Strings = new Localization("Strings");
		public static readonly Localization Messages = new Localization("Messages");
		public static readonly Localization Fields = new Localization("Fields");
		public static readonly Localization Enums = new Localization("Enums");

		/// <summary>
		/// This is filled on the first GetText call and then kept. If loading throws, it stays
		/// null, so the next call reads the file again.
		/// </summary>
		private static Dictionary<string, Dictionary<string, string>> sections;

		internal static string GetText(string section, string key)
		{
			if (sections == null)
				sections = Load(Path.Combine(Path.GetDirectoryName(typeof(Global).Assembly.Location), FileName));

			Dictionary<string, string> texts;
			string text;
			if (sections.TryGetValue(section, out texts) && texts.TryGetValue(key, out text))
				return text;
			if (sections.TryGetValue("Strings", out texts) && texts.TryGetValue(key, out text))
				return text;
			return key;
		}

		/// <summary>
		/// Blank lines and lines starting with ';' are skipped. "[Name]" opens a section, and a
		/// repeated name replaces the earlier section. "key=value" splits at the first '=', so a
		/// value may contain '='. Keys are not trimmed, a later duplicate key wins, and a literal
		/// \n becomes a line break.
		/// </summary>
		private static Dictionary<string, Dictionary<string, string>> Load(string path)
		{
			var result = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> texts = null;
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Length == 0 || line[0] == ';')
					continue;
				if (line[0] == '[' && line[line.Length - 1] == ']')
				{
					texts = new Dictionary<string, string>();
					result[line.Substring(1, line.Length - 2)] = texts;
				}
				else
				{
					int pos = line.IndexOf('=');
					// A key line before any section, or a line without '=', is rejected with the
					// path and the line.
					if (texts == null || pos < 0)
						throw new FormatException(path + ": " + line);
					texts[line.Substring(0, pos)] = line.Substring(pos + 1).Replace("\\n", Environment.NewLine);
				}
			}
			return result;
		}
	}
}
