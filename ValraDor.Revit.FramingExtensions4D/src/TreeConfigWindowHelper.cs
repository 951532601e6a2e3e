/*
 * Loads XAML resource dictionaries from this assembly by pack URI and merges them into a tree
 * configuration window, so the window's tabs and headers can find their templates by key. One
 * method adds the full set of shared, framing, assembly, part, join, roof, dimensioning, marking
 * and numbering templates. The other adds only the truss member mark templates.
 */
using System;
using System.Windows;

using ValraDor.CommonControls.UI.TreeConfiguration;
namespace ValraDor.Revit.FramingExtensions4D
{
    public static class TreeConfigWindowHelper
    {
        /// <summary>
        /// Must run before templates are resolved from these dictionaries. Each call adds new
        /// dictionary instances, so calling it twice on one window merges every file twice.
        /// </summary>
        public static void SetTemplateDictionaries(TreeConfigMainWindow window)
        {
            // Setting Source loads the XAML at once. A path that does not match a resource
            // compiled into the assembly therefore throws here, before anything is merged.
            ResourceDictionary commonView = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\ComboBox.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary genFramingView = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\HeaderTemplates.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary smartAssembliesView = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\Templates.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary smartAssembliesConfigView = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\ConfigTemplates.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary partConfigurationView = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\View\\TabTemplates.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary customJoinUIView = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Classes\\Joins\\CustomFramingJoins\\ViewModel\\CustomJoinVmTabTemplates.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary hipValleyUIView = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Classes\\Roof\\HipValley\\HipValleyConfigVmTabTemplates.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary dimensioanngUIView = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\FramingDimensioning\\UI\\Resources\\TemplateResources\\TabTemplates.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary markingConfigTemplates = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Classes\\CNC\\MarkingConfig\\Templates.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary numberingSetup = new ResourceDictionary() { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Classes\\Mark\\NumberingSetup\\View\\NumberingSetupTabTemplates.xaml", UriKind.RelativeOrAbsolute) };
            ResourceDictionary trussNumberingSetup = new ResourceDictionary { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute) };
            
            // WPF searches merged dictionaries from the last one added back to the first. When two
            // files define the same key, the later one in this order wins, so reordering these
            // lines can change which template is used.
            window.Resources.MergedDictionaries.Add(commonView);
            window.Resources.MergedDictionaries.Add(genFramingView);
            window.Resources.MergedDictionaries.Add(smartAssembliesView);
            window.Resources.MergedDictionaries.Add(smartAssembliesConfigView);
            window.Resources.MergedDictionaries.Add(partConfigurationView);
            window.Resources.MergedDictionaries.Add(customJoinUIView);
            window.Resources.MergedDictionaries.Add(hipValleyUIView);
            window.Resources.MergedDictionaries.Add(dimensioanngUIView);
            window.Resources.MergedDictionaries.Add(markingConfigTemplates);
            // The numbering setup templates are added last in this set, so their keys take
            // precedence over every earlier dictionary here.
            window.Resources.MergedDictionaries.Add(numberingSetup);
        }

        /// <summary>
        /// Adds only the truss member mark tab templates. When called after
        /// SetTemplateDictionaries, this dictionary ends up last in the list and wins any key it
        /// shares with the earlier ones.
        /// </summary>
        public static void SetTrussNumberingTemplateDictionaries(TreeConfigMainWindow window)
        {
            ResourceDictionary trussNumberingSetup = new ResourceDictionary { Source = new Uri("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute) };
            window.Resources.MergedDictionaries.Add(trussNumberingSetup);
        }
    }
}
