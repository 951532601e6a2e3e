using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

/// <summary>
/// How an element is measured: the dimension style its dimensions get.
/// </summary>
public class ElementMeasureRule
{
	public DimensionType DimensionType { get; set; }
}
