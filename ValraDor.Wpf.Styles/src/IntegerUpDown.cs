using System.Windows.Controls;

namespace Ac.WpfControls
{
    /// <summary>Numeric up/down input for whole numbers.</summary>
    public class IntegerUpDown : TextBox
    {
    }
}
