using System.Windows.Controls;

namespace ValraDor.CommonControls.UI.Ordering
{
    /// <summary>Editor of one ordering rule: what to order by, and in which direction.</summary>
    public partial class OrderByView : UserControl
    {
        public OrderByView()
        {
            InitializeComponent();
        }
    }
}
