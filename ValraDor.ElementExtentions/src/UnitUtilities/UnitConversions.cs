using System;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.UnitUtilities;

/// <summary>Converts the Revit API's internal units (feet, radians) for export, rounded to 0.01.</summary>
public static class UnitConversions
{
    private const double MillimetersPerFoot = 304.8;
    private const int Digits = 2;

    public static double ConvertToMillimetersFromApiWithRounding(this double feet, Document doc) => Math.Round(feet * MillimetersPerFoot, Digits);

    public static double ConvertToDecimalDegreesFromApiWithRounding(this double radians, Document doc) => Math.Round(radians * 180 / Math.PI, Digits);
}
