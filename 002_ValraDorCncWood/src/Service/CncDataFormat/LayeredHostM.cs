namespace ValraDor.CncWood.Service.CncDataFormat;

/// <summary>A layered host (wall, floor, roof) analysed for CNC export.</summary>
public class LayeredHostM
{
}
