// Preload markers: constructing one forces its library to load (see ValraDor.Wpf.Preload.Preloader).
namespace ValraDor.Wpf.Styles
{
    public class WpfStylesPreload
    {
    }
}

namespace ValraDor.Wpf.Extensions
{
    public class WpfStylesPreload
    {
    }
}

namespace ValraDor.Wpf.Controls
{
    public class Preload
    {
    }
}

namespace ValraDor.Wpf.Common
{
    public class Preload
    {
    }
}

namespace TreeListViewControl.TreeListViewCustom
{
    /// <summary>Behaviour of the tree-list filter text box.</summary>
    public class TextChangedBehavior
    {
    }
}

namespace HelpWindow.ToolTipModlessWindow
{
    /// <summary>One item of help content shown in the modeless tooltip window.</summary>
    public class HelpItem
    {
    }
}
