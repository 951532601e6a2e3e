using Autodesk.Revit.DB;

namespace ValraDor.CompoundStructureExtensions.Classes;

/// <summary>
/// One layer of a host's compound structure with its index, counted from the exterior.
/// </summary>
public class CompoundStructureLayerInfo
{
    public CompoundStructureLayerInfo(int layerIndex, CompoundStructureLayer layer)
    {
        LayerIndex = layerIndex;
        Layer = layer;
    }

    public int LayerIndex { get; }

    public CompoundStructureLayer Layer { get; }
}
