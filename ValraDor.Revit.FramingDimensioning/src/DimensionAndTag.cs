/*
 * Holds a Revit dimension together with an independent tag, so the two travel as one value.
 */
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;

public class DimensionAndTag
{
    /// <summary>
    /// 标注
    /// </summary>
    public Dimension Dimension { get; set; }

    /// <summary>
    /// 标记
    /// </summary>
    public IndependentTag Tag { get; set; }

    /// <summary>
    /// Stores both references as given, without null checks.
    /// </summary>
    public DimensionAndTag(Dimension dimension, IndependentTag tag)
    {
        Dimension = dimension;
        Tag       = tag;
    }
}
