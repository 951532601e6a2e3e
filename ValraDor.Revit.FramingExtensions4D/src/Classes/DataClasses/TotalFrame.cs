using ValraDor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.Nogging;
using System.Collections.Generic;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;

/// <summary>
/// The whole frame of one framed host: its members and its rules.
/// </summary>
public class TotalFrame
{
    public TotalFrame(FramingHost host)
    {
        Host = host;
    }

    public FramingHost Host { get; }

    public List<LineBeamAndSegmentUID> Members { get; } = new();

    /// <summary>
    /// The frame whose members this one aligns with; null when it aligns with none.
    /// </summary>
    public TotalFrame MainFrame { get; set; }

    public VerticalFreeNoggingManager VerticalFreeNoggingManager { get; } = new();
}
