namespace ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

/// <summary>
/// Where a sheathing trim runs. Each position has three spellings: the names after the first eight
/// are aliases of them.
/// </summary>
public enum SheetingTrimmingPosition
{
    BottomSide,
    TopSide,
    LeftSide,
    RightSide,
    /// <summary>Closed loops inside the sheet.</summary>
    InnerLoops,
    /// <summary>Loops made of arcs only (drilled holes).</summary>
    RoundLoops,
    /// <summary>Inner contours of the layer outline.</summary>
    InnerSideLoops,
    /// <summary>Free curves inside the sheet, trimmed one by one.</summary>
    Internal,

    BottomLoop = BottomSide,
    UpperLoop = TopSide,
    LeftLoop = LeftSide,
    RightLoop = RightSide,
    ClosedFreeLoop = InnerLoops,
    OtherClosedLoop = RoundLoops,
    Inner2DCountour = InnerSideLoops,
    AdditionalClosedFreeLoop = Internal,

    BOTTOM = BottomSide,
    TOP = TopSide,
    LEFT = LeftSide,
    RIGHT = RightSide,
    INNER_LOOP = InnerLoops,
    ROUND_LOOP = RoundLoops,
    INNER_SIDE_LOOP = InnerSideLoops,
    INTERNAL = Internal
}

public enum TrimmingDirection
{
    Vertical,
    Horizontal
}

/// <summary>The WUP command that starts a trim.</summary>
public enum TrimmingOperationType
{
    PAFRef,
    PSGRef,
    PSG
}

/// <summary>How round holes are written: one corrected operation per centre, or routed along their contour.</summary>
public enum RoundOvelappingHolesOperationType
{
    SeparateCorrectedPAFOperationWithExternalRadius,
    SeparateCorrectedPAFOperationWithInternalRadius,
    ContourRouting
}

/// <summary>Where a layer lies: in the core, or on its exterior or interior side.</summary>
public enum LayerType
{
    Exterior,
    Core,
    Interior
}
