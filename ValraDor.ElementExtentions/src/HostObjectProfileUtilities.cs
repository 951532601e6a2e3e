using Autodesk.Revit.DB;
using ValraDor.CompoundStructureExtensions.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValraDor.CompoundStructureExtensions.Utilities;

public static class HostObjectProfileUtilities
{
    /// <summary>
    /// The layers of the host's type; empty for a type without a compound structure.
    /// </summary>
    public static List<CompoundStructureLayerInfo> GetAllLayers(HostObject host)
    {
        var structure = (host.Document.GetElement(host.GetTypeId()) as HostObjAttributes)?.GetCompoundStructure();
        return (structure?.GetLayers() ?? new List<CompoundStructureLayer>())
            .Select((layer, index) => new CompoundStructureLayerInfo(index, layer)).ToList();
    }

    /// <summary>
    /// Each layer with the parts made from it: a part's layer index (DPART_LAYER_INDEX)
    /// numbers the layers from 1.
    /// </summary>
    public static List<Tuple<CompoundStructureLayerInfo, List<Part>>> BindLayersWithParts(List<CompoundStructureLayerInfo> layers, List<Part> parts, XYZ bottomToTop)
    {
        return layers.Select(layer => Tuple.Create(layer, parts.Where(part =>
                int.TryParse(part.get_Parameter(BuiltInParameter.DPART_LAYER_INDEX)?.AsString(), out var number) && number == layer.LayerIndex + 1).ToList()))
            .ToList();
    }
}
