using System.Collections.Generic;
using ValraDor.GeometryAnalyzer.Models;

namespace ValraDor.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;

/// <summary>Pre-collects the cuts that may apply to a parsed element, given its faces.</summary>
public interface ICutsPrecollector
{
    List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur);
}

/// <summary>An element already parsed by the geometry analyzer.</summary>
public interface IParsedElement
{
}
