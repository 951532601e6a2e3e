/*
 * Pairs a file name with a list of LayeredHostM entries, which starts empty rather than null.
 */
using System.Collections.Generic;

namespace ValraDor.CncWood.Service.CncDataFormat;

public class CdtJob
{
    public   string FileName { get; set; }
    public List<LayeredHostM> AnalyzedFrames { get; set; } = new();
}
