using Autodesk.Revit.DB;
using ValraDor.Geometry;
using ValraDor.Geometry.Models;
using ValraDor.GeometryAnalyzer.GeometryParsers.PartParsers;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ValraDor.Revit.UnitUtilities;

namespace ValraDor.CncWood.Service.CncDataFormat
{
    /// <summary>Builds WUP operations, placing model points on the part against its left, bottom and back planes.</summary>
    public class ComponentOperationsAnalyzer
    {
        /// <summary>The operation that starts a trim with the command.</summary>
        public ComponentOperation CreateStartOperationRef(TrimmingOperationType commandCode) => new ComponentOperation
        {
            OperationType = commandCode switch
            {
                TrimmingOperationType.PSGRef => ComponentOperationType.PSGRef,
                TrimmingOperationType.PSG => ComponentOperationType.PSG,
                _ => ComponentOperationType.PAFRef
            }
        };

        public ComponentOperation CreateProtectedAreaOperation() => new ComponentOperation { OperationType = ComponentOperationType.PSF };

        /// <summary>A path point: the point on the layer's plane, with the cut's depths (feet) and the tilt in degrees.</summary>
        public ComponentOperation CalculatePPOperationForPoint(Document doc, BoundingPlanes bp, XYZ point, Plane layerPlane,
            double depthAlongZ, double depth, int controlCode, double tiltDegrees)
        {
            var operation = CreatePathOperation(doc, bp, ProjectionUtils.PointProjectionOnPlane(point, layerPlane), depthAlongZ, depth, controlCode, tiltDegrees);
            operation.OperationType = ComponentOperationType.PP;
            return operation;
        }

        /// <summary>An arc of the path that ends at the point, turning as the arc turns when no arc type is given.</summary>
        public ComponentOperation CreateArcOperation(Document doc, BoundingPlanes bp, Arc arc, XYZ endPoint,
            double depthAlongZ, double depth, int controlCode, double tiltDegrees, WUPArcType arcType)
        {
            var operation = CreatePathOperation(doc, bp, endPoint, depthAlongZ, depth, controlCode, tiltDegrees);
            operation.OperationType = ComponentOperationType.PB;
            operation.R = arc.Radius.ConvertToMillimetersFromApiWithRounding(doc);
            // The part's X and Y run into it from the left and bottom planes; seen down its Z axis.
            var partZ = bp.Left.Normal.CrossProduct(bp.Bottom.Normal);
            operation.ArcType = arcType != WUPArcType.Invalid ? arcType
                : arc.Normal.DotProduct(partZ) > 0 ? WUPArcType.CounterClockwise : WUPArcType.Clockwise;
            return operation;
        }

        private static ComponentOperation CreatePathOperation(Document doc, BoundingPlanes bp, XYZ point,
            double depthAlongZ, double depth, int controlCode, double tiltDegrees)
        {
            var onPart = ModelParsingUtils.RecalculatePointByPlanes(point, bp.Left, bp.Bottom, bp.Back);
            return new ComponentOperation
            {
                lx = onPart.X.ConvertToMillimetersFromApiWithRounding(doc),
                ly = onPart.Y.ConvertToMillimetersFromApiWithRounding(doc),
                lz = onPart.Z.ConvertToMillimetersFromApiWithRounding(doc),
                dz = depthAlongZ.ConvertToMillimetersFromApiWithRounding(doc),
                tz = depth.ConvertToMillimetersFromApiWithRounding(doc),
                ControlIndex = controlCode,
                Tilt = tiltDegrees
            };
        }
    }
}
