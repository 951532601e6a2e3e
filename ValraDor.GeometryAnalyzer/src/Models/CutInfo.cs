using ValraDor.GeometryAnalyzer.Enums;

namespace ValraDor.GeometryAnalyzer.Models;

/// <summary>One detected cut of an element.</summary>
public class CutInfo
{
    public CutType Type { get; set; }
}

/// <summary>One analysed face of an element's solid.</summary>
public class FaceInfo
{
}
