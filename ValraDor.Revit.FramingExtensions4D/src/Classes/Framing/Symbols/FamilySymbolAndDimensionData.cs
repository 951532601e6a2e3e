using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Symbols
{
    /// <summary>
    /// The family type chosen for a member; null when no type of the wanted size exists.
    /// </summary>
    public class FamilySymbolAndDimensionData
    {
        public FamilySymbolAndDimensionData(FamilySymbol symbol)
        {
            Symbol = symbol;
        }

        public FamilySymbol Symbol { get; }
    }
}
