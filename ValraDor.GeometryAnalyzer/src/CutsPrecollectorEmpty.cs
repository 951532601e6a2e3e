/*
 * Supplies a precollector that inspects no geometry and returns the stored Cuts list, which stays
 * empty unless assigned.
 */
using System.Collections.Generic;
using ValraDor.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using ValraDor.GeometryAnalyzer.Models;

namespace ValraDor.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
#nullable enable
public class CutsPrecollectorEmpty : ICutsPrecollector
{
    public List<CutInfo> Cuts { get; set; } = [];
    /// <summary>
    /// Ignores both arguments and returns the same list instance rather than a copy.
    /// </summary>
    public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur) => this.Cuts;
}
