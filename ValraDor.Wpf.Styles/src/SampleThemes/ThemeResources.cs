namespace Ac.WpfControls.WpfStyles.SampleThemes
{
    /// <summary>Supplies one theme's WPF resources.</summary>
    public interface IThemeResources
    {
    }

    public enum ThemeType
    {
        Light,
        Dark
    }

    /// <summary>Resources shared by all themes.</summary>
    public class CommonTheme : IThemeResources
    {
    }

    public class LightTheme : IThemeResources
    {
    }

    public class DarkTheme : IThemeResources
    {
    }
}
