namespace Ac.Mui
{
    /// <summary>
    /// Localized strings of the framing tools, looked up like SmartBrowserMui.GetString.
    /// </summary>
    public static class Localization
    {
        /// <param name="mlCode">Unique multilanguage code of string.</param>
        /// <param name="defaultValue">Default value (system message, not localized).</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetString(string mlCode, string defaultValue = "")
        {
            return Tallenex.Mui.Localization.GetString(
              System.Reflection.Assembly.GetExecutingAssembly(),
              mlCode,
              defaultValue,
              null,
              false,
              false);
        }
    }
}
