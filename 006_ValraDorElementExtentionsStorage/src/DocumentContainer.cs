using Autodesk.Revit.DB;

namespace ValraDor.ElementExtentions
{
    /// <summary>Holds the document the add-in works on.</summary>
    public class DocumentContainer
    {
        public DocumentContainer(Document doc)
        {
            Doc = doc;
        }

        public Document Doc { get; }
    }
}
