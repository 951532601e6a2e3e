/*
 * Picks the family symbol for a custom join item, sizing it by the connecting layer width when the
 * item is rotated 90 degrees with automatic depth by joining and that width is nonzero, and by the
 * core layer width otherwise.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.Symbols;
using ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using ValraDor.Utilities;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.CustomJoins
{
    public class FamilySymbolAndDimensionDataProvider : IFamilySymbolAndDimensionDataProvider
    {
        public FamilySymbolAndDimensionData GetCustomItemSymbol(CustomJoinItemWithType groupItem, Document doc, double coreLayerWidth, double connectingLayerWidth)
        {
            if (groupItem.JoinItemDefinition.Rotate90 &&
                groupItem.JoinItemDefinition.RotatedPosition == JoinItemRotatedPositionType.AutomaticDepthByJoining &&
                !connectingLayerWidth.IsDoublesEqual(0))
            {
                // The flag is saved, set to true for the GetSymbol call, then restored, so the
                // shared type definition keeps its earlier state for later calls.
                var externalDefinitionState = groupItem.TypeDefinition.IsDepthDefinedByExternalSources;
                groupItem.TypeDefinition.IsDepthDefinedByExternalSources = true;

                var result = new FamilySymbolAndDimensionData(groupItem.TypeDefinition.GetSymbol(doc, connectingLayerWidth));

                groupItem.TypeDefinition.IsDepthDefinedByExternalSources = externalDefinitionState;

                return result;
            }

            // Also reached when the connecting width is zero, so the symbol falls back to the core
            // layer width.
            return new FamilySymbolAndDimensionData(groupItem.TypeDefinition.GetSymbol(doc, coreLayerWidth));
        }
    }
}
