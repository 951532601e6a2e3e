using BTLxXml;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;

namespace ValraDor.CncWood.Service.CncDataFormat.Implementations.Btlx
{
    public class PartProviderHelper
    {
        /// <summary>
        /// The BTLx part of a beam: the beam's length and section.
        /// Throws when there is no beam.
        /// </summary>
        public PartType CreateBeamPart(IParsedHost parsedHost, IParsedLayer layer, IParsedBeam beam) => new()
        {
            Length = beam.Length,
            Width = beam.Width,
            Height = beam.Height
        };
    }
}
