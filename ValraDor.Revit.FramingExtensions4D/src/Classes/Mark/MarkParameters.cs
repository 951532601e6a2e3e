using Autodesk.Revit.DB;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Mark;

/// <summary>
/// Mark values of a framing member, written to the element's parameters.
/// </summary>
public class MarkParameters
{
    public string Mark { get; set; } = "";

    public string WoodGrade { get; set; } = "";

    /// <summary>Writes the mark; the wood grade goes to "FM Wood Grade" only when asked for.</summary>
    public void Apply(Element element, bool applyFmWoodGrade)
    {
        Parameter mark = element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK);
        if (mark is { IsReadOnly: false })
            mark.Set(Mark ?? "");

        if (applyFmWoodGrade)
            FramingParameterUtils.SetParameterValue(element, "FM Wood Grade", WoodGrade);
    }
}
