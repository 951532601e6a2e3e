/*
 * WPF user control whose constructor only loads the content declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Library.View
{
    public partial class NewAndDeleteButtonControl : UserControl
    {
        public NewAndDeleteButtonControl()
        {
            InitializeComponent();
        }
    }
}
