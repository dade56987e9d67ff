namespace PluginCore.Localization
{
    public enum LocaleVersion
    {
        en_US,
        zh_TW,
        zh_CN
    }
}
