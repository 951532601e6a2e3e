using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ValraDor.ElementExtentions;

/// <summary>
/// Holds the running application with its active document, in the UI and as a model, for the
/// code that works on that document.
/// </summary>
public class DocumentContainer
{
    public DocumentContainer(UIApplication uiApp, bool readOnly)
    {
        UiApp = uiApp;
        ReadOnly = readOnly;
    }

    public UIApplication UiApp { get; }

    /// <summary>
    /// True when the holder only reads the document.
    /// </summary>
    public bool ReadOnly { get; }

    public UIDocument UiDoc => UiApp.ActiveUIDocument;

    public Document Doc => UiDoc?.Document;
}
