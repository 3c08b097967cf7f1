/*
 * Static helpers: a Windows-only internet check, angle conversion, a sorted country list built
 * from installed cultures, cleanup of strings and file names, and a per-application temp folder
 * that CleanupTempDir deletes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.IO;
using System.Globalization;

namespace TomShane.Velratec.Core
{
	public static class Utilities
	{
		public static bool GetConnectionState(){
			// wininet is Windows-only (and its check calls an outside host): elsewhere, report no connection
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return false;
			var result = NativeMethods.ConnectionStates.Configured;
			bool isConnected =NativeMethods.InternetGetConnectedState(out result, 0);
			// The host check runs only when the local state call reports a connection, so both
			// calls must succeed.
			if (isConnected)
				isConnected = NativeMethods.InternetCheckConnection("http://google.com", 1, 0);
			return isConnected;
		}

		public static double ToDegrees(double radians)
		{
			// Example: Math.PI gives 180, and 0.5 * Math.PI gives 90.
			return radians * 180 / Math.PI;

		}

		public static double ToRadians(double degrees)
		{
			return degrees * Math.PI / 180;
		}

		public static List<CountryInfo> GetCountryList()
		{
			var list = new List<CountryInfo>();

			var cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
			foreach (CultureInfo info in cultures)
			{
				// This skips neutral cultures, which RegionInfo cannot take, and the invariant
				// culture, whose language name is iv.
				if (!info.IsNeutralCulture && info.TwoLetterISOLanguageName != "iv")
				{
					RegionInfo region = new RegionInfo(info.Name);
					// Cultures that share a region collapse to one entry: en-US and es-US both map
					// to US, and only the first one seen adds it.
					if (list.Find(x => x.Code == region.TwoLetterISORegionName) == null)
					{
						list.Add(new CountryInfo(region.TwoLetterISORegionName,
							region.DisplayName, region.EnglishName));

					}
				}
			}
			return list.OrderBy(x => x.EnglishName).ToList();
		}

		public static string GetCountryName(string code)
		{
			var infos = Utilities.GetCountryList();
			// The whole list is rebuilt on each call, and the code must match Code exactly,
			// including case.
			return infos.Find(x => x.Code == code).EnglishName;
		}

        public static string RemoveDiacritics(this string text)
        {
            var normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            foreach (var c in normalizedString)
            {
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
                // FormD splits an accented letter into a base letter and a combining mark, so é
                // becomes e plus a mark, and only e is kept.
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

        public static string MakeValidFileName(string fileName)
        {

            char[] invalidCharacters = Path.GetInvalidFileNameChars();
            var fname = new StringBuilder(fileName.Length);
            foreach (char item in fileName)
            {
                // Each invalid character becomes one hyphen, so the output has the same length as
                // the input.
                if (invalidCharacters.Any(x=>x == item))
                {
                    fname.Append("-");
                }else{
                    fname.Append(item);
                }
            }

            return fname.ToString();
        }

		public static string GetBaseTempDir()
		{
			return Path.Combine(Path.GetTempPath(),Constants.TempDir );
		}

		public static void CleanupTempDir()
		{
			// Any failure, such as a file still in use, is swallowed, so the folder may be left
			// partly deleted.
			try
			{
				var tempDir = Utilities.GetBaseTempDir();
				if (Directory.Exists(tempDir))
				{
					Directory.Delete(tempDir, true);
				}
			}
			catch 
			{
				
			}
		}
	}
}
