/*
 * Declares CncCommand, whose default value 0 is Dimple, while NONE is last at 10.
 */
namespace ValraDor.ElementExtentions.StorageClasses.CNC.DataClasses;

public enum CncCommand
{
    Dimple,
    Swage,
    End_Truss,
    Lip_Cut,
    Notch,
    Straight_Cut,
    K,
    V,
    A,
    P,
    NONE
}
