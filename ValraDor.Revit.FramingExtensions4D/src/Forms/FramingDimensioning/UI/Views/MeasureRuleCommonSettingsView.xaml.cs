/*
 * Loads the control's XAML and makes OrderedMeasureDetails both a drag source and a drop target
 * for its items.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

using GongSolutions.Wpf.DragDrop;
using System.Windows.Controls;

public partial class MeasureRuleCommonSettingsView : UserControl
{
    public MeasureRuleCommonSettingsView()
    {
        InitializeComponent();

        DragDrop.SetIsDragSource(OrderedMeasureDetails, true);
        DragDrop.SetIsDropTarget(OrderedMeasureDetails, true);
    }
}
