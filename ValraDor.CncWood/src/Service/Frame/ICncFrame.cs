using Autodesk.Revit.DB;

namespace ValraDor.CncWood.Service.Frame
{
    /// <summary>A frame sent to a CNC machine.</summary>
    public interface ICncFrame
    {
        /// <summary>The wall or floor that hosts the frame.</summary>
        Element GetHostElement();
    }
}
