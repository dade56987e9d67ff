/*
 * Checks the localized text lookups: a status format string fills its three placeholders, and a
 * LocalizedDescriptionAttribute with an unknown key yields an empty description.
 */
using PluginCore.Localization;
using Xunit;

namespace PowerMeterUtility.Tests
{
    public class TextTests
    {
        [Fact]
        public void StatusTextFillsItsPlaceholders()
        {
            string text = string.Format(TextHelper.GetString("Label.ConnectionSetting"), "19200", "1", "None");
            Assert.Contains("19200", text);
            Assert.Contains("None", text);
        }

        [Fact]
        public void UnknownKeyGivesEmptyDescription()
        {
            Assert.Equal("", new LocalizedDescriptionAttribute("No.Such.Key").Description);
        }
    }
}
