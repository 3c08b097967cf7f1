using System.Reflection;
using Xunit;

namespace TomShane.Velratec.Tests
{
	public class LocalizationTests
	{
		[Fact]
		public void FormSectionsFallBackToStringsAndMissingKeysShowAsTheyAre()
		{
			// each form reads its own section
			Assert.Equal("Options", new Localization("OptionsView")["View.Title"]);
			Assert.Equal("Zones", new Localization("ZonesView")["View.Title"]);

			// a key the form's section lacks comes from [Strings]
			Assert.Equal(Global.Strings["Confirmation"], new Localization("ZonesView")["Confirmation"]);
			// The [Strings] text differs from a key shown as itself only in case of error, so this
			// pins what the fallback gave.
			Assert.Equal("Confirmation", Global.Strings["Confirmation"]);

			// a key found nowhere, or a section that does not exist, shows the key itself
			Assert.Equal("No.Such.Key", new Localization("OptionsView")["No.Such.Key"]);
			// The suffix is appended even when the key itself is shown.
			Assert.Equal("Distance:", new Localization("NoSuchView")["Distance", ":"]);

			// the suffix is appended; messages keep their placeholders and line breaks
			Assert.Equal("Distance: ", Global.Fields["Activity.Distance", ": "]);
			Assert.Contains("{0}", Global.Messages["ActivationKeeper.ProjectLimit"]);
			Assert.EndsWith(System.Environment.NewLine, Global.Messages["UnableToExportActivity"]);
		}

		[Fact]
		public void EnumAndFieldAttributesReadTheirTexts()
		{
			LookupValueAttribute value = typeof(ChallengeState).GetField("InProgress").GetCustomAttribute<LookupValueAttribute>();
			Assert.Equal("In progress", value.Value);
			Assert.Equal("Česky", typeof(Language).GetField("Czech").GetCustomAttribute<LookupValueAttribute>().Value);
			// The language's own name is its look-up value, its code the key.
			Assert.Equal("cs", typeof(Language).GetField("Czech").GetCustomAttribute<LookupKeyAttribute>().Key);

			Assert.Equal("Body mass index", new LocalizableDisplayNameAttribute("HealthRecord.BodyMassIndex").DisplayName);
		}
	}
}
