namespace ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

/// <summary>
/// A connection layout, listed by its name.
/// </summary>
public class CustomConnectionBaseBase
{
    public string Name { get; set; }

    public override string ToString() => Name;
}

/// <summary>
/// One configured custom connection (block).
/// </summary>
public class CustomConnectionBase : CustomConnectionBaseBase
{
}
