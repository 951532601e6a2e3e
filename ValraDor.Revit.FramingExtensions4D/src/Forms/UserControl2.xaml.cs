/*
 * Code-behind for a WPF user control that only loads its XAML in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValraDor.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Логика взаимодействия для UserControl2.xaml
    /// </summary>
    public partial class UserControl2 : UserControl
    {
        public UserControl2()
        {
            InitializeComponent();
        }
    }
}
