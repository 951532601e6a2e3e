namespace ValraDor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

/// <summary>Which point-based elements a rule takes.</summary>
public enum PointFaceOrHostBasedFilter
{
	All,
	OnlyFaceBased,
	OnlyHostObjects
}

/// <summary>
/// The element filter of a dimension rule.
/// </summary>
public class FilterElementsConfiguration
{
	public PointFaceOrHostBasedFilter FaceOrHostBasedFilter { get; set; }
}
