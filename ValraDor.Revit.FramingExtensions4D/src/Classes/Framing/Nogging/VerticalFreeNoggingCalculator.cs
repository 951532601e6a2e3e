/*
 * Gathers the vertical lines and beams of a frame for vertical free nogging, taken from this frame
 * or from the main frame it aligns with. The settings always come from this frame's vertical free
 * nogging manager, even when another frame supplies the lines. Their build-in-place opening flag
 * is switched off only for the lookup.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Framing;
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using System.Collections.Generic;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
    public class VerticalFreeNoggingCalculator
    {

        private readonly FramingHost _frameHost;
        private readonly TotalFrame _frame;
        private TwoArrayNoggingsManager _twoArrayManager;

        public VerticalFreeNoggingCalculator(FramingHost frameHost,
                                             TotalFrame frame)
        {
            _frameHost = frameHost;
            _frame = frame;
        }

        /// <summary>
        /// When isByCurrentFrame is false, TotalFrameUtils picks the main frame, and a null result
        /// gives an empty list.
        /// </summary>
        public List<LineBeamAndSegmentUID> GetMainFrameLines(bool isByCurrentFrame)
        {
            List<LineBeamAndSegmentUID> lineAndBeams = new List<LineBeamAndSegmentUID>();

            try
            {
                TotalFrame mainFrame;
                if (isByCurrentFrame)
                {
                    mainFrame = _frame;
                }
                else
                    mainFrame = TotalFrameUtils.GetMainFrameForAlignWithMainFrame(_frameHost, _frame);

                if (mainFrame != null)
                {
                    // The as-cast yields null when the manager holds another settings type, so the
                    // list stays empty.
                    VerticalFreeNogingInfo vertNogInfo = _frame.VerticalFreeNoggingManager.Settings.Settings
                                                                    as VerticalFreeNogingInfo;

                    if (vertNogInfo != null)
                    {
                        var fsettings = vertNogInfo.Settings;
                        // The settings object is shared with the frame's nogging manager, so the
                        // user's option is put back once the lines are taken.
                        var dontTakeBuildInPlace = fsettings.OpeningSettings.DontTakeBuildInPlace;
                        fsettings.OpeningSettings.DontTakeBuildInPlace = false;
                        try
                        {
                            lineAndBeams = TotalFrameUtils.GetVerticalLinesAndBeams(mainFrame, _frameHost.Document, null, fsettings, true);
                        }
                        finally
                        {
                            fsettings.OpeningSettings.DontTakeBuildInPlace = dontTakeBuildInPlace;
                        }
                    }
                }
            }
            catch
            {
            }

            // Any exception is swallowed; because lineAndBeams is only replaced when
            // GetVerticalLinesAndBeams returns, a failure yields the empty list made at the start.
            return lineAndBeams;

        }

    }
}
