using Autodesk.Revit.DB;
using ValraDor.CncWood.Service.Frame;

namespace ValraDor.CncWood.Service.CncDataFormat;

/// <summary>A layered host (wall, floor, roof) analysed for CNC export: the frame of its host element.</summary>
public class LayeredHostM : ICncFrame
{
    public Element Host { get; set; }

    public Element GetHostElement() => Host;
}
