namespace ValraDor.CncWood.Service.Frame;

/// <summary>A frame sent to a CNC machine.</summary>
public interface ICncFrame
{
}
