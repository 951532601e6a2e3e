/*
 * Names which of the six sides of BoundingPlanes is meant, besides Invalid.
 */
namespace ValraDor.Geometry.Models;

public enum BoundingPlanePosition
{
    Invalid,
    Left,
    Right,
    Bottom,
    Top,
    Back,
    Front
}
