using ValraDor.Revit.FramingExtensions4D.Classes.Framing.Symbols;
using ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.CustomJoins
{
    public interface IFamilySymbolAndDimensionDataProvider
    {
        FamilySymbolAndDimensionData GetCustomItemSymbol(CustomJoinItemWithType groupItem, Document doc, double coreLayerWidth, double connectingLayerWidth);
    }

    /// <summary>
    /// An item of a custom join, as the join's analysis found it.
    /// </summary>
    public class CustomJoinItemAnalyzed
    {
    }
}
