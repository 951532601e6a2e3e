using System.Text;

namespace ValraDor.SmartBrowser.Mui
{
    /// <summary>
    /// Helper for SmartBrowser-Mui library.
    /// </summary>
    public static class SmartBrowserMui
    {
        /// <summary>
        /// Get localized string.
        /// </summary>
        /// <param name="mlCode">Unique multilanguage code of string.</param>
        /// <param name="defaultValue">Default value (system message, not localized).</param>
        /// <returns>Localized or default value.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetString(string mlCode, string defaultValue = "")
        {
            // NoInlining keeps GetExecutingAssembly pointing at this assembly. If this method were
            // inlined into a caller, the lookup could run against the caller's assembly and miss
            // these strings.
            return Tallenex.Mui.Localization.GetString(
              System.Reflection.Assembly.GetExecutingAssembly(),
              mlCode,
              defaultValue,
              null,
              false,
              false);
        }

        /// <summary>
        /// Set Mui strings for control's controls.
        /// </summary>
        /// <param name="container">Container control</param>
        public static void SetControlsText(System.Windows.Forms.Control container)
        {
            // Unlike GetString, this call passes no assembly.
            Tallenex.Mui.Localization.SetControlsText(container);
        }
    }

    public class SmartBrowserMuiHack
    {
        public SmartBrowserMuiHack()
        {
        }
    }
}
