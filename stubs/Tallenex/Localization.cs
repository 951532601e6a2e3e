// Stand-in for the vendor's Tallenex.Mui localization library, which cannot be had.
// Holds no translation tables: a lookup gives the default text, or the code itself where the default is empty.
using System.Reflection;

namespace Tallenex.Mui
{
    public static class Localization
    {
        public static string GetString(Assembly assembly, string mlCode, string defaultValue, string language, bool showCode, bool markMissing) =>
            string.IsNullOrEmpty(defaultValue) ? mlCode : defaultValue;

        /// <summary>Localizes the texts of the container's controls in place; with no tables each text keeps its value.</summary>
        public static void SetControlsText(System.Windows.Forms.Control container)
        {
            foreach (System.Windows.Forms.Control control in container.Controls)
            {
                control.Text = GetString(null, control.Name, control.Text, null, false, false);
                SetControlsText(control);
            }
        }
    }
}
