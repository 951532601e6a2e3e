/*
 * Shows the CNC export destination configuration form after preloading WPF styles, and always
 * reports success to Revit.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ValraDor.ElementExtentions;

namespace ValraDor.CncUtils.ExportDestination
{
    public static class CncExportDestinationHelpers
    {
        public static Result ShowConfigurationDialog(UIApplication uiApp, string title, Document doc)
        {
            // Constructed only before the form opens; the instance is not kept.
            new Wpf.Extensions.WpfStylesPreload();
            CncExportDestinationConfigurationView.ShowForm(uiApp, title);
            return Result.Succeeded;
        }
    }
}
