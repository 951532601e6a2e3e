using Autodesk.Revit.DB;
using ValraDor.Geometry;

namespace ValraDor.GeometryAnalyzer.GeometryParsers.PartParsers;

public static class ModelParsingUtils
{
    /// <summary>
    /// The point's coordinates on the part: its distances from the left, bottom and back planes,
    /// measured into the part (the planes' normals point out of it).
    /// </summary>
    public static XYZ RecalculatePointByPlanes(XYZ point, Plane left, Plane bottom, Plane back) =>
        new XYZ(-PlaneUtils.SignedDistance(left, point), -PlaneUtils.SignedDistance(bottom, point), -PlaneUtils.SignedDistance(back, point));
}
