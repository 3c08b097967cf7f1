/*
 * Holds the application settings in static fields mirrored to the appSettings section of the
 * executable's .config file. The static constructor loads every key and falls back to defaults for
 * any that are missing. Those defaults are an empty user and activation, the default datafile and
 * backup locations, false flags and a language taken from the current culture. If the file had no
 * settings at all, it is written once. Callers change the properties, then either call SaveChanges
 * to write all eight keys back or CancelChanges to reload and drop their edits.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Configuration;

namespace TomShane.Velratec
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ConfigFile
    {
        static string language;

        public static string Langugage
        {
            get { return language; }
            set { language = value; }
        }

        static string datafilePath;
        static string backupPath;
        static string userName;
        static string activationString;
        static bool performMaintenance;
        static bool performBackup;
        static bool forceLanguage;

        public static string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public static string ActivationString
        {
            get { return activationString; }
            set { activationString = value; }
        }

        public static string DatafilePath
        {
            // Returned as an absolute path resolved against the current working directory; the
            // setter replaces null or empty with the default datafile.
            get { return Path.GetFullPath(datafilePath); }
            set { datafilePath = string.IsNullOrEmpty(value) ? Datafile.GetDefaultDatafile() : value; }
        }

        public static string BackupPath
        {
            get { return Path.GetFullPath(backupPath); }
            set { backupPath = string.IsNullOrEmpty(value) ? Datafile.GetDefaultBackupFolder() : value; }
        }

        public static bool PerformMaintenance
        {
            get { return performMaintenance; }
            set { performMaintenance = value; }
        }

        public static bool PerformBackup
        {
            get { return performBackup; }
            set { performBackup = value; }
        }

        public static bool ForceLanguage
        {
            get { return forceLanguage; }
            set { forceLanguage = value; }
        }

        static System.Configuration.Configuration config;
        static System.Configuration.Configuration Config
        {
            get
            {
                if (config == null)
                    config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath.Replace(".EXE", ".exe"));
                return config;
            }
        }

        static ConfigFile()
        {
            LoadValues();

            // An empty section means no settings were stored yet, so the defaults just loaded are
            // written out.
            if (Config.AppSettings.Settings.Count == 0)
            {
                SaveChanges();
            }
        }

        public static void SaveChanges()
        {
            SetValue("UserName", userName);
            SetValue("ActivationString", activationString);
            SetValue("Language", language);
            SetValue("ForceLanguage", forceLanguage);
            // Empty paths are written as the defaults, so the saved file never holds an empty
            // location.
            SetValue("DatafilePath", string.IsNullOrEmpty(datafilePath) ? Datafile.GetDefaultDatafile() : datafilePath);
            SetValue("BackupPath", string.IsNullOrEmpty(backupPath) ? Datafile.GetDefaultBackupFolder() : backupPath);
            SetValue("PerformBackup", performBackup);
            SetValue("PerformMaintenance", performMaintenance);
            Config.Save();
        }

        /// <summary>
        /// Updates the key if present, otherwise adds it; booleans are written by ToString as True
        /// or False, which Convert.ToBoolean reads back.
        /// </summary>
        static void SetValue(string key, object value)
        {
            if (Config.AppSettings.Settings[key] != null)
                Config.AppSettings.Settings[key].Value = value.ToString();
            else
                Config.AppSettings.Settings.Add(key, value.ToString());
        }

        public static void CancelChanges()
        {
            LoadValues();
        }

        static void LoadValues()
        {
            KeyValueConfigurationElement item;

            item = Config.AppSettings.Settings["UserName"];
            userName = item != null ? item.Value : "";

            item = Config.AppSettings.Settings["ActivationString"];
            activationString = item != null ? item.Value : "";

            item = Config.AppSettings.Settings["DatafilePath"];
            datafilePath = item != null ? item.Value : Datafile.GetDefaultDatafile();

            item = Config.AppSettings.Settings["BackupPath"];
            backupPath = item != null ? item.Value : Datafile.GetDefaultBackupFolder();

            item = Config.AppSettings.Settings["PerformBackup"];
            // A stored value other than true or false, in any case, makes Convert.ToBoolean throw.
            performBackup = item != null ? Convert.ToBoolean(item.Value) : false;

            // Used only when no Language key exists: a Czech culture keeps "cs", any other, such
            // as "de", becomes "en".
            string lang = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            if (lang.ToLower() != "cs")
                lang = "en";

            item = Config.AppSettings.Settings["Language"];
            language = item != null ? item.Value : lang;

            item = Config.AppSettings.Settings["PerformMaintenance"];
            performMaintenance = item != null ? Convert.ToBoolean(item.Value) : false;

            item = Config.AppSettings.Settings["ForceLanguage"];
            forceLanguage = item != null ? Convert.ToBoolean(item.Value) : false;
        }
    }
}
