using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Framing;
using ValraDor.Revit.FramingExtensions4D.Classes.Mark;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    public static class TotalFrameUtils
    {
        private static readonly StudType[] BuildInPlaceStudTypes =
        {
            StudType.KingStud, StudType.TrimmerStud, StudType.TopTrimmerStud, StudType.BottomTrimmerStud,
            StudType.TopCrippleStud, StudType.BottomCripleStud
        };

        /// <summary>
        /// The main frame that the frame aligns with, when it frames the same parent host as the
        /// given one; null otherwise.
        /// </summary>
        public static TotalFrame GetMainFrameForAlignWithMainFrame(FramingHost frameHost, TotalFrame frame)
        {
            var mainFrame = frame.MainFrame;
            return mainFrame != null && mainFrame.Host.ParentHost.Id == frameHost.ParentHost.Id ? mainFrame : null;
        }

        /// <summary>
        /// The members of the frame that run from its bottom to its top, in the frame's order.
        /// Beams whose id is excluded are left out, and so are the members without a beam in the
        /// document when only placed beams are asked for.
        /// </summary>
        public static List<LineBeamAndSegmentUID> GetVerticalLinesAndBeams(TotalFrame frame, Document doc, ICollection<ElementId> excludedBeamIds,
                                                                           VerticalFreeNoggingSettings settings, bool placedBeamsOnly)
        {
            var bottomToTop = frame.Host.Fv.BottomToTop;
            return frame.Members.Where(m =>
                    m.SegmentLine.Direction.CrossProduct(bottomToTop).IsZeroLength() &&
                    !(settings.OpeningSettings.DontTakeBuildInPlace && BuildInPlaceStudTypes.Contains(m.TypeOfStud)) &&
                    (!placedBeamsOnly || m.SegmentBeam != null && doc.GetElement(m.SegmentBeam.Id) != null) &&
                    (excludedBeamIds == null || m.SegmentBeam == null || !excludedBeamIds.Contains(m.SegmentBeam.Id)))
                .ToList();
        }
    }
}
