using System.Xml.Serialization;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.GeometryAnalyzer.GeometryParsers.BrickParsers;

namespace BTLxXml
{
    /// <summary>The BTLx &lt;Part&gt; element, with links back to what it was made from (not written).</summary>
    [XmlType("Part")]
    public class PartType
    {
        [XmlAttribute]
        public double Length { get; set; }

        [XmlAttribute]
        public double Height { get; set; }

        [XmlAttribute]
        public double Width { get; set; }

        [XmlIgnore]
        public IParsedBrick ParsedBrick { get; set; }

        [XmlIgnore]
        public IParsedHost ParsedHost { get; set; }

        [XmlIgnore]
        public IParsedLayer ParsedLayer { get; set; }
    }
}
