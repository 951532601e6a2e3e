namespace ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel;

/// <summary>
/// View model of one item in a join.
/// </summary>
public class ItemInJoinVm
{
}
