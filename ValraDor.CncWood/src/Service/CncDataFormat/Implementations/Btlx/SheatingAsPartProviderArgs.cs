/*
 * Groups a parsed host, a parsed layer and a parsed sheet into one argument object, whose three
 * properties can be set through the constructor or later.
 */
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.GeometryAnalyzer.GeometryParsers.PartParsers;

namespace ValraDor.CncWood.Service.CncDataFormat.Implementations.Btlx
{
    public class SheatingAsPartProviderArgs
    {
        public IParsedHost Frame { get; set; }
        public IParsedLayer Layer { get; set; }
        public IParsedSheat Sheat { get; set; }

        /// <summary>
        /// Stores the three references exactly as given, without null checks.
        /// </summary>
        public SheatingAsPartProviderArgs(IParsedHost frame, IParsedLayer layer, IParsedSheat sheat)
        {
            Frame = frame;
            Layer = layer;
            Sheat = sheat;
        }
    }
}
