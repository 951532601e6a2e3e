using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;
using ValraDor.Utilities;
using Autodesk.Revit.DB;
using System.Linq;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

/// <summary>
/// An item of a custom join with the member type it is made of.
/// </summary>
public class CustomJoinItemWithType
{
    public JoinItemDefinition JoinItemDefinition { get; set; } = new();

    public MemberTypeDefinition TypeDefinition { get; set; } = new();
}

/// <summary>
/// How an item sits in the join.
/// </summary>
public class JoinItemDefinition
{
    public bool Rotate90 { get; set; }

    public JoinItemRotatedPositionType RotatedPosition { get; set; }
}

/// <summary>
/// Where a rotated item takes its depth from.
/// </summary>
public enum JoinItemRotatedPositionType
{
    DepthByType,
    AutomaticDepthByJoining
}

/// <summary>
/// The member type of an item.
/// </summary>
public class MemberTypeDefinition : CommonTypeInfoBase
{
    public const string DepthParameterName = "Depth";

    /// <summary>
    /// True when the depth is given from outside, such as by the width of a layer.
    /// </summary>
    public bool IsDepthDefinedByExternalSources { get; set; }

    /// <summary>
    /// The defined family type, or, while the depth is given from outside, the type of its family
    /// whose depth is the given width; null when the model has no such type.
    /// </summary>
    public FamilySymbol GetSymbol(Document doc, double width)
    {
        var symbol = doc.GetElement(TypeUID) as FamilySymbol;
        if (symbol == null || !IsDepthDefinedByExternalSources)
        {
            return symbol;
        }
        return symbol.GetSimilarTypes().Select(doc.GetElement).OfType<FamilySymbol>()
                     .FirstOrDefault(s => s.LookupParameter(DepthParameterName)?.AsDouble().IsDoublesEqual(width) == true);
    }
}
