using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Utils;

/// <summary>
/// Sets the end flags of two neighbouring profile segments where one of them is perpendicular.
/// </summary>
public interface ILeftRightSetter
{
    void CurrentIsPerpendicularSetNext<T>(T current, T next) where T : ProfileSegment;

    void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment;
}
