/*
 * Build takes each part's solids and reads the edge loops of one planar face turned to the
 * analysis normal. AddEdges then files each straight loop edge under a side of the part's
 * PartProfileModel. Create takes a frame's vectors, and SetAnalysisNormal may replace the normal
 * before Build. Build returns one info per part, in input order.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ValraDor.Geometry;
using ValraDor.Geometry.Extensions;
using ValraDor.Geometry.Models;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame;

/// <summary>
/// Reads each part's profile face (the planar face turned to the analysis normal) and sorts the
/// straight edges of its loops by the side of their loop they bound, along the frame's directions.
/// </summary>
public class PartsAnalysisInfoBuilder
{
    private readonly FrameVectors _frameVectors;
    private XYZ _analysisNormal;

    private PartsAnalysisInfoBuilder(FrameVectors frameVectors)
    {
        _frameVectors = frameVectors;
        // Until SetAnalysisNormal runs, faces are matched to the frame's own normal; the side
        // directions stay the frame's.
        _analysisNormal = frameVectors.Normal;
    }

    public static PartsAnalysisInfoBuilder Create(FrameVectors frameVectors) => new PartsAnalysisInfoBuilder(frameVectors);

    public PartsAnalysisInfoBuilder SetAnalysisNormal(XYZ normal)
    {
        _analysisNormal = normal;
        return this;
    }

    /// <summary>One info per part; the edges of loops inside the outline only when asked for.</summary>
    public List<PartAnalysisInfo> Build(IEnumerable<Element> parts, bool includeInnerLoops)
    {
        var result = new List<PartAnalysisInfo>();
        foreach (var part in parts)
        {
            var info = new PartAnalysisInfo { Part = part };
            // Only a face whose normal matches within 1e-6 qualifies, so an opposite face is never
            // taken; among parallel matches, the one with the highest Origin·normal wins. A part
            // without one still gets an info, with empty sides.
            var face = part.get_Geometry(new Options()).OfType<Solid>().SelectMany(s => s.Faces.OfType<PlanarFace>())
                .Where(f => f.FaceNormal.IsAlmostEqualTo(_analysisNormal, 1.0e-6))
                .OrderByDescending(f => f.Origin.DotProduct(_analysisNormal)).FirstOrDefault();
            if (face != null && face.EdgeLoops.Count > 0)
            {
                var loops = face.EdgeLoops.Select(l => l.Select(e => e.AsCurve()).ToList()).ToList();
                // The loop with the longest total edge length is the outline; loops are compared
                // by reference, so exactly that list is marked Exterior.
                var outline = loops.OrderByDescending(l => l.Sum(c => c.Length)).First();
                foreach (var loop in loops.Where(l => includeInnerLoops || l == outline))
                {
                    AddEdges(info.ProfileModel, loop, loop == outline ? PartEdgePosition.Exterior : PartEdgePosition.Interior);
                }
            }
            result.Add(info);
        }
        return result;
    }

    private void AddEdges(PartProfileModel model, List<Curve> loop, PartEdgePosition position)
    {
        // For example, take a 4 by 2 rectangle centred on (2,1), with LeftToRight along X and
        // BottomToTop along Y. The edge (0,0)-(4,0) has offset (0,-1) and goes to Bottom; the edge
        // at x=4 has offset (2,0) and goes to Right.
        var center = loop.GetAllPoints().GetMiddlePoint();
        foreach (var curve in loop.OfType<Line>())
        {
            var offset = curve.MiddlePoint() - center;
            EdgePosition side;
            if (VectorUtils.AreParallel(curve.Direction, _frameVectors.LeftToRight))
            {
                side = offset.DotProduct(_frameVectors.BottomToTop) < 0 ? EdgePosition.Bottom : EdgePosition.Top;
            }
            else if (VectorUtils.AreParallel(curve.Direction, _frameVectors.BottomToTop))
            {
                side = offset.DotProduct(_frameVectors.LeftToRight) < 0 ? EdgePosition.Left : EdgePosition.Right;
            }
            else
            {
                continue;
            }
            model.GetParticularPartSideInfo(side).Edges.Add(new PartEdgeInfo { EdgeType = PartEdgeType.InProfileCurve, EdgeCurve = curve, EdgePositionByProfile = position });
        }
    }
}
