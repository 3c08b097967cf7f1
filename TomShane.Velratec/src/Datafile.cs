using System;
using System.IO;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace TomShane.Velratec
{
	/// <summary>
	/// The data file: XPO's in-memory store read from and written to one XML file, the data layer of every
	/// session. By default it stands in the Velratec folder of the user's application data, beside the backups.
	/// </summary>
	static class Datafile
	{
		public const string FileName = "Velratec.xml";

		private static bool initialized;

		public static bool Initialized
		{
			get { return initialized; }
		}

		private static InMemoryDataStore Store
		{
			// Valid only after Initialize. The cast holds because the layer is built from an
			// in-memory store connection string.
			get { return (InMemoryDataStore)XpoDefault.DataLayer.DataStore; }
		}

		public static string GetDefaultDatafile()
		{
			return Path.Combine(GetDefaultFolder(), FileName);
		}

		public static string GetDefaultBackupFolder()
		{
			return Path.Combine(GetDefaultFolder(), "Backup");
		}

		private static string GetDefaultFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Velratec");
		}

		/// <summary>
		/// Opens the data file as the data layer of every new session; a missing file is written with the default zones,
		/// which MainModule copies into each new project.
		/// </summary>
		public static void Initialize(string path)
		{
			// The folder must exist before XPO opens the file. GetFullPath lets a bare file name
			// resolve against the current folder.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			// Checked before the data layer is created, so the default zones go in only for a file
			// that did not exist before.
			bool created = !File.Exists(path);
			XpoDefault.DataLayer = XpoDefault.GetDataLayer(InMemoryDataStore.GetConnectionString(path), AutoCreateOption.DatabaseAndSchema);
			initialized = true;
			if (created)
				using (UnitOfWork session = new UnitOfWork())
					ZonesPage.CreateDefaultZones(session);
		}

		/// <summary>
		/// Copies the data file as it stands into the folder under a dated name; returns the copy's path, or null with no file yet.
		/// </summary>
		public static string Backup(string folder)
		{
			if (!File.Exists(Store.FileName))
				return null;
			Directory.CreateDirectory(folder);
			// Velratec.xml becomes Velratec.<yyyyMMdd-HHmmss>.xml. Two backups in the same second
			// overwrite each other.
			string path = Path.Combine(folder, string.Format("{0}.{1:yyyyMMdd-HHmmss}{2}",
				Path.GetFileNameWithoutExtension(Store.FileName), DateTime.Now, Path.GetExtension(Store.FileName)));
			File.Copy(Store.FileName, path, true);
			return path;
		}

		/// <summary>
		/// Writes the data file anew from the store, the maintenance asked for at the start (ConfigFile.PerformMaintenance).
		/// </summary>
		public static void PerformMaintenance()
		{
			Store.Flush();
		}
	}
}
