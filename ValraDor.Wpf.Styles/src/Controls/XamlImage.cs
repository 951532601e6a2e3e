using System.Windows.Controls;

namespace ValraDor.Wpf.Styles.Controls
{
    /// <summary>
    /// A vector icon: it draws whatever its Template holds, for example the "Icon_ArrowsLeft" or
    /// "Icon_ArrowsRight" templates of XamlImageIcons.xaml.
    /// </summary>
    public class XamlImage : Control
    {
    }
}
