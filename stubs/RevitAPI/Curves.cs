// Stand-in for the curves of the Revit API (Curve, Line, Arc, Plane): Revit is the host program and is
// not rebuilt, but these compute for real (end points, evaluation, length, projection, reversal),
// because the add-in's results depend on them.
using System;

namespace Autodesk.Revit.DB
{
    public abstract class GeometryObject
    {
    }

    public class IntersectionResult
    {
        public XYZ XYZPoint { get; set; }
        public double Distance { get; set; }
        public double Parameter { get; set; }
    }

    public abstract partial class Curve : GeometryObject
    {
        public bool IsBound { get; protected set; } = true;

        /// <summary>Raw parameter of each end: the distance along a line, the angle on an arc.</summary>
        public abstract double GetEndParameter(int index);

        /// <summary>Point at a raw parameter.</summary>
        protected abstract XYZ PointAt(double parameter);

        /// <summary>Raw parameter of the point of this (unbounded) curve nearest to the given point.</summary>
        protected abstract double ParameterOf(XYZ point);

        public abstract Curve Clone();
        public abstract Curve CreateReversed();

        public double Length => Math.Abs(GetEndParameter(1) - GetEndParameter(0)) * ParameterScale;
        public double ApproximateLength => Length;
        protected virtual double ParameterScale => 1;

        public XYZ GetEndPoint(int index)
        {
            if (!IsBound)
            {
                throw new InvalidOperationException("The curve is unbound.");
            }
            return PointAt(GetEndParameter(index));
        }

        public XYZ Evaluate(double parameter, bool normalized)
        {
            if (normalized)
            {
                parameter = GetEndParameter(0) + parameter * (GetEndParameter(1) - GetEndParameter(0));
            }
            return PointAt(parameter);
        }

        public IntersectionResult Project(XYZ point)
        {
            var parameter = ParameterOf(point);
            if (IsBound)
            {
                parameter = Math.Max(GetEndParameter(0), Math.Min(GetEndParameter(1), parameter));
            }
            var onCurve = PointAt(parameter);
            return new IntersectionResult { XYZPoint = onCurve, Distance = onCurve.DistanceTo(point), Parameter = parameter };
        }

        public double Distance(XYZ point) => Project(point).Distance;
    }

    public class Line : Curve
    {
        private double _length;

        public XYZ Origin { get; private set; }
        public XYZ Direction { get; private set; }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            var length = endpoint1.DistanceTo(endpoint2);
            if (length < ApplicationServices.Application.ShortCurveToleranceValue)
            {
                throw new ArgumentException("Curve length is too small for Revit's tolerance.");
            }
            return new Line { Origin = endpoint1, Direction = (endpoint2 - endpoint1) / length, _length = length };
        }

        public static Line CreateUnbound(XYZ origin, XYZ direction) =>
            new() { Origin = origin, Direction = direction.Normalize(), IsBound = false };

        /// <summary>
        /// Any index other than 0 gives the end length in this stub, whereas Revit throws
        /// ArgumentOutOfRangeException for an index that is not 0 or 1.
        /// </summary>
        public override double GetEndParameter(int index) => index == 0 ? 0 : _length;
        protected override XYZ PointAt(double parameter) => Origin + Direction * parameter;
        protected override double ParameterOf(XYZ point) => (point - Origin).DotProduct(Direction);

        public override Curve Clone() => new Line { Origin = Origin, Direction = Direction, _length = _length, IsBound = IsBound };

        public override Curve CreateReversed() => CreateBound(GetEndPoint(1), GetEndPoint(0));
    }

    /// <summary>A circular arc, always counter-clockwise about its Normal from the start to the end angle.</summary>
    public class Arc : Curve
    {
        private double _startAngle;
        private double _endAngle;

        public XYZ Center { get; private set; }
        public double Radius { get; private set; }
        public XYZ XDirection { get; private set; }
        public XYZ YDirection { get; private set; }
        public XYZ Normal => XDirection.CrossProduct(YDirection);

        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis) =>
            new() { Center = center, Radius = radius, _startAngle = startAngle, _endAngle = endAngle, XDirection = xAxis.Normalize(), YDirection = yAxis.Normalize() };

        /// <summary>The arc from end0 through pointOnArc to end1.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            var a = pointOnArc - end0;
            var b = end1 - pointOnArc;
            var normal = a.CrossProduct(b);
            if (normal.GetLength() < 1.0e-12)
            {
                throw new ArgumentException("The three points lie on one line.");
            }
            normal = normal.Normalize();
            // Circumcentre of the triangle end0, pointOnArc, end1.
            var u = pointOnArc - end0;
            var v = end1 - end0;
            var w = u.CrossProduct(v);
            var center = end0 + (v * u.DotProduct(u) - u * v.DotProduct(v)).CrossProduct(w) / (2 * w.DotProduct(w));
            var xAxis = (end0 - center).Normalize();
            var yAxis = normal.CrossProduct(xAxis);
            var arc = new Arc { Center = center, Radius = center.DistanceTo(end0), XDirection = xAxis, YDirection = yAxis };
            arc._endAngle = arc.AngleOf(end1);
            return arc;
        }

        protected override double ParameterScale => Radius;
        /// <summary>
        /// As with Line, any index other than 0 gives the end angle here instead of Revit's
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override double GetEndParameter(int index) => index == 0 ? _startAngle : _endAngle;

        protected override XYZ PointAt(double parameter) =>
            Center + (XDirection * Math.Cos(parameter) + YDirection * Math.Sin(parameter)) * Radius;

        private double AngleOf(XYZ point)
        {
            var d = point - Center;
            var angle = Math.Atan2(d.DotProduct(YDirection), d.DotProduct(XDirection));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        protected override double ParameterOf(XYZ point)
        {
            var angle = AngleOf(point);
            while (angle < _startAngle) angle += 2 * Math.PI;
            while (angle >= _startAngle + 2 * Math.PI) angle -= 2 * Math.PI;
            if (angle <= _endAngle) return angle;
            // Outside the arc: the nearer end.
            var pastEnd = angle - _endAngle;
            var beforeStart = _startAngle + 2 * Math.PI - angle;
            return pastEnd <= beforeStart ? _endAngle : _startAngle;
        }

        public override Curve Clone() => Create(Center, Radius, _startAngle, _endAngle, XDirection, YDirection);

        /// <summary>Same centre and radius, travelled the other way: the normal flips.</summary>
        public override Curve CreateReversed() => Create(Center, Radius, -_endAngle, -_startAngle, XDirection, YDirection.Negate());
    }

    public class Plane : GeometryObject
    {
        public XYZ Origin { get; private set; }
        public XYZ Normal { get; private set; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin) => new() { Origin = origin, Normal = normal.Normalize() };
    }
}
