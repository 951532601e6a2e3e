using System.Windows.Controls;

namespace ValraDor.Wpf.Styles.CustomTemplates.IconButtons
{
    /// <summary>Button that shows an icon.</summary>
    public class IconButton : Button
    {
    }
}
