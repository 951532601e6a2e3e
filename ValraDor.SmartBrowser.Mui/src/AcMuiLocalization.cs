namespace Ac.Mui
{
    /// <summary>
    /// Localized strings of the framing tools: the string tables of this assembly, as SmartBrowserMui.GetString reads them.
    /// </summary>
    public static class Localization
    {
        /// <param name="mlCode">Unique multilanguage code of string.</param>
        /// <param name="defaultValue">Default value (system message, not localized).</param>
        public static string GetString(string mlCode, string defaultValue = "") =>
            ValraDor.SmartBrowser.Mui.SmartBrowserMui.GetString(mlCode, defaultValue);
    }
}
