/*
 * Describes a plate end as a cut plane tagged with how its lengthening was chosen, plus optional
 * serialized settings. The plane is fixed at construction, from either a ready plane or a normal
 * and origin, while the tag and settings stay mutable.
 */
using Autodesk.Revit.DB;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Opening;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter;

public class EndLengthen
{
    public EndLengthenType LengthenType;
    public AdditionalSerializableSettingsBase? Settings { get; set; }

    public readonly Plane Plane;

    public EndLengthen(Plane plane, EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
    {
        Plane = plane;
        LengthenType = lengthenType;
    }
    public EndLengthen(XYZ normal, XYZ origin , EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
    {
        Plane = Plane.CreateByNormalAndOrigin(normal, origin);
        LengthenType = lengthenType;
    }

    public static EndLengthen CreateOrSetToPoint(EndLengthen? endLengthen,  XYZ origin, XYZ normal , double distance)
    {
        // The plane is shifted along the normal by the distance; for example, origin (0,0,0),
        // normal (1,0,0) and distance 2 give a plane through (2,0,0).
        return new EndLengthen(normal, origin + normal * distance, 
            EndLengthenType.ExternallyLengthenedByOtherElements);
    }

    public void SetSetting<T>(string key, T value)
    {
        // Settings stays null until the first write, so readers must handle null.
        Settings ??= new AdditionalSerializableSettingsBase();

        Settings.SetSerializedSetting(key, value);
    }
}
