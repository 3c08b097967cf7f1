// A stand-in for a Garmin GPS unit reached through Garmin's Communicator browser plug-in; neither
// can be had here. The unit is a folder: it describes itself as a file-based unit that reads FIT,
// TCX and GPX, lists the activity files of the folder (sub-folders too, as a unit's
// Garmin/Activities) and hands over a listed file's bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Dynastream.Fit;
using DateTime = System.DateTime;

namespace Garmin.Device
{
	public class DeviceFolder
	{
		static readonly string[] activityExtensions = { ".fit", ".tcx", ".gpx" };

		public DeviceFolder(string path)
		{
			Path = System.IO.Path.GetFullPath(path);
		}

		public string Path { get; private set; }

		public string Name { get { return "Garmin device stand-in (" + System.IO.Path.GetFileName(Path.TrimEnd(System.IO.Path.DirectorySeparatorChar)) + ")"; } }

		/// <summary>
		/// Software version the way units give it: hundredths, "100" for 1.00.
		/// </summary>
		public string Version { get { return "100"; } }

		/// <summary>
		/// These are fixed: every folder claims to be a file-based unit that reads FIT, TCX and
		/// GPX, whatever files it holds, where a real unit reports its own abilities.
		/// </summary>
		public bool FileBased { get { return true; } }
		public bool SupportsFit { get { return true; } }
		public bool SupportsTcx { get { return true; } }
		public bool SupportsGpx { get { return true; } }

		/// <summary>
		/// The activity files on the unit: their ids (paths within the folder, '/' separated) and
		/// times (the activity's start, to the second: a file without one gives its last write time).
		/// </summary>
		public List<KeyValuePair<string, DateTime>> ListFiles()
		{
			return Files().Select(x =>
			{
				DateTime t = GetStart(x) ?? File.GetLastWriteTime(x);
				return new KeyValuePair<string, DateTime>(GetId(x), new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second, t.Kind));
			}).ToList();
		}

		IEnumerable<string> Files()
		{
			return Directory.GetFiles(Path, "*", SearchOption.AllDirectories)
				.Where(x => activityExtensions.Contains(System.IO.Path.GetExtension(x).ToLowerInvariant()))
				.OrderBy(x => x, StringComparer.Ordinal);
		}

		string GetId(string file)
		{
			return file.Substring(Path.Length).TrimStart(System.IO.Path.DirectorySeparatorChar).Replace(System.IO.Path.DirectorySeparatorChar, '/');
		}

		// the time of the first track point (FIT record, TCX Trackpoint, GPX trkpt)
		static DateTime? GetStart(string file)
		{
			try
			{
				if (!file.EndsWith(".fit", StringComparison.OrdinalIgnoreCase))
					return (DateTime?)XDocument.Load(file).Descendants().FirstOrDefault(x => (x.Name.LocalName == "time" && x.Parent.Name.LocalName == "trkpt") ||
						(x.Name.LocalName == "Time" && x.Parent.Name.LocalName == "Trackpoint"));
				DateTime? start = null;
				var decode = new Decode();
				decode.MesgEvent += (s, e) =>
				{
					Field time = e.mesg.fields.Find(x => x.Num == 253);
					if (start == null && e.mesg.Num == MesgNum.Record && time != null)
						start = new Dynastream.Fit.DateTime((uint)time.GetValue()).GetDateTime();
				};
				using (var stream = File.OpenRead(file))
					if (decode.CheckIntegrity(stream))
						decode.Read(stream);
				return start;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The bytes of a file the unit listed.
		/// </summary>
		public byte[] ReadFile(string id)
		{
			if (!Files().Any(x => GetId(x) == id))
				throw new FileNotFoundException("The device has no file " + id + ".");
			return File.ReadAllBytes(System.IO.Path.Combine(Path, id.Replace('/', System.IO.Path.DirectorySeparatorChar)));
		}
	}
}
