/*
 * WPF user control whose constructor only loads its XAML markup.
 */
using System.Windows.Controls;

namespace ValraDor.CncWood.ExporterConfiguration.ProjectInfo;
/// <summary>
/// Логика взаимодействия для ProjectInformationView.xaml
/// </summary>
public partial class ProjectInformationView : UserControl
    {
    public ProjectInformationView()
        {
        // Builds the control's element tree from the XAML.
        InitializeComponent();
        }
    }
