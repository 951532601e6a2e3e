using Autodesk.Revit.DB;
using ValraDor.Geometry.Models;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    /// <summary>
    /// A framed host: the wall, floor, roof or part that is framed, the host it belongs to and the
    /// directions of its frame.
    /// </summary>
    public class FramingHost
    {
        public FramingHost(Element directFrameHost, HostObject parentHost, FrameVectors fv)
        {
            DirectFrameHost = directFrameHost;
            ParentHost = parentHost;
            Fv = fv;
        }

        public Element DirectFrameHost { get; }

        /// <summary>
        /// The host that a framed part was cut from, or the framed host itself.
        /// </summary>
        public HostObject ParentHost { get; }

        public FrameVectors Fv { get; }

        public Document Document => DirectFrameHost.Document;
    }
}
