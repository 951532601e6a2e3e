// Preload markers: constructing one forces its library to load (see ValraDor.Wpf.Preload.Preloader).
namespace ValraDor.Wpf.Extensions
{
    public class WpfStylesPreload
    {
    }
}
