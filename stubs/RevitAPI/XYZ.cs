// Stand-in for Autodesk.Revit.DB.XYZ of the Revit API (the host program, not rebuilt).
// The vector arithmetic is computed for real, because the add-in's results depend on it.
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        private const double Tolerance = 1.0e-9;

        public XYZ() : this(0, 0, 0) { }

        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static XYZ Zero => new(0, 0, 0);
        public static XYZ BasisX => new(1, 0, 0);
        public static XYZ BasisY => new(0, 1, 0);
        public static XYZ BasisZ => new(0, 0, 1);

        public double this[int index] => index switch { 0 => X, 1 => Y, 2 => Z, _ => throw new ArgumentOutOfRangeException(nameof(index)) };

        public static XYZ operator +(XYZ a, XYZ b) => new(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static XYZ operator -(XYZ a, XYZ b) => new(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double d) => a.Multiply(d);
        public static XYZ operator *(double d, XYZ a) => a.Multiply(d);
        public static XYZ operator /(XYZ a, double d) => a.Divide(d);

        public XYZ Add(XYZ other) => this + other;
        public XYZ Multiply(double d) => new(X * d, Y * d, Z * d);
        public XYZ Divide(double d) => new(X / d, Y / d, Z / d);
        public XYZ Negate() => new(-X, -Y, -Z);
        public double DotProduct(XYZ o) => X * o.X + Y * o.Y + Z * o.Z;
        public XYZ CrossProduct(XYZ o) => new(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);
        public double GetLength() => Math.Sqrt(DotProduct(this));
        public double DistanceTo(XYZ o) => (this - o).GetLength();
        public bool IsZeroLength() => GetLength() < Tolerance;

        public XYZ Normalize()
        {
            var length = GetLength();
            return length < Tolerance ? Zero : this / length;
        }

        /// <summary>Angle in radians between the two vectors, from 0 to pi.</summary>
        public double AngleTo(XYZ o)
        {
            var cos = DotProduct(o) / (GetLength() * o.GetLength());
            return Math.Acos(Math.Max(-1, Math.Min(1, cos)));
        }

        public bool IsAlmostEqualTo(XYZ o) => IsAlmostEqualTo(o, Tolerance);
        /// <summary>
        /// A null argument gives false in this stub. Revit's XYZ.IsAlmostEqualTo throws
        /// ArgumentNullException instead.
        /// </summary>
        public bool IsAlmostEqualTo(XYZ o, double tolerance) => o != null && DistanceTo(o) <= tolerance;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F9}, {1:F9}, {2:F9})", X, Y, Z);
    }
}
