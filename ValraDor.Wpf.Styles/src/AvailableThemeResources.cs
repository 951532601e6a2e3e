/*
 * Creates one shared resource set plus light and dark theme sets, keyed by theme type, when
 * constructed.
 */
using System.Collections.Generic;
using Ac.WpfControls.WpfStyles.SampleThemes;

namespace ValraDor.Wpf.Styles
{
    internal class AvailableThemeResources
    {
        public IThemeResources CommonResources { get; set; }
        public Dictionary<ThemeType, IThemeResources> ThemesResources { get; set; } = new();

        public AvailableThemeResources()
        {
            this.CommonResources = new CommonTheme();
            // Dictionary.Add throws on a duplicate key, so each ThemeType maps to one set.
            this.ThemesResources.Add(ThemeType.Light, new LightTheme());
            this.ThemesResources.Add(ThemeType.Dark, new DarkTheme());
        }
    }
}
