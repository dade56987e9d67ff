using System.Resources;

namespace PluginCore.Localization
{
    /// <summary>
    /// The program's texts, from the string table of the current locale (Resources/*.resx).
    /// </summary>
    public static class TextHelper
    {
        public static LocaleVersion LocaleVersion = LocaleVersion.en_US;

        private static readonly ResourceManager[] tables =
        {
            Table(LocaleVersion.en_US), Table(LocaleVersion.zh_TW), Table(LocaleVersion.zh_CN)
        };

        private static ResourceManager Table(LocaleVersion locale)
        {
            return new ResourceManager("PluginCore.Localization.Resources." + locale, typeof(TextHelper).Assembly);
        }

        /// <summary>
        /// The text of key in the current locale, or "" when the table has no such key.
        /// </summary>
        public static string GetString(string key)
        {
            return tables[(int)LocaleVersion].GetString(key) ?? string.Empty;
        }
    }
}
