/*
 * A plain data holder for one country: its region code, localized display name and English name.
 */
namespace TomShane.Velratec.Core
{
	public class CountryInfo
	{
		public string Code {get;set;}
		public string DisplayName{get;set;}
		public string EnglishName {get;set;}

		public CountryInfo(string code, string displayName,
			string englishName)
		{
			this.Code = code;
			this.DisplayName = displayName;
			this.EnglishName = englishName;
		}
	}
}
