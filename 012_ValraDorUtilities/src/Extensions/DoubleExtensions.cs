using System;

namespace ValraDor.Utilities
{
    public static class DoubleExtensions
    {
        public const double Tolerance = 1.0e-9;

        /// <summary>Equality of two doubles within Tolerance.</summary>
        public static bool IsDoublesEqual(this double a, double b) => Math.Abs(a - b) < Tolerance;
    }
}
