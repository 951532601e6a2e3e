/*
 * Code-behind for a WPF user control with no logic beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace ValraDor.CncWood.ExporterConfiguration.OrderFramesBy
    {
    /// <summary>
    /// Логика взаимодействия для OrderFramesByView.xaml
    /// </summary>
    public partial class OrderFramesByView : UserControl
        {
        public OrderFramesByView()
            {
            // The generated method that builds the element tree from the markup.
            InitializeComponent();
            }
        }
    }
