namespace ValraDor.CncWood.Service.CncDataFormat
{
    public enum ComponentOperationType
    {
        /// <summary>A point of a routed path.</summary>
        PP,
        /// <summary>An arc of a routed path, ending at its point.</summary>
        PB,
        /// <summary>A round hole on an inner side.</summary>
        MP,
        /// <summary>A round hole, corrected to its external radius.</summary>
        PAFCorr,
        /// <summary>A round hole, corrected to its internal radius.</summary>
        PSA,
        /// <summary>A protected area.</summary>
        PSF,
        PSG,
        PSGRef,
        PAFRef
    }

    public enum WUPArcType
    {
        /// <summary>Not given: taken from the arc itself.</summary>
        Invalid,
        Clockwise,
        CounterClockwise
    }

    /// <summary>
    /// One WUP machining instruction. Lengths are millimetres on the part: lx, ly, lz from its left,
    /// bottom and back planes.
    /// </summary>
    public class ComponentOperation
    {
        public ComponentOperationType OperationType { get; set; }
        public double lx { get; set; }
        public double ly { get; set; }
        public double lz { get; set; }
        /// <summary>The depth of the cut, signed by the side it cuts towards.</summary>
        public double tz { get; set; }
        /// <summary>The depth of the cut along the part's Z axis.</summary>
        public double dz { get; set; }
        public double R { get; set; }
        public double D { get; set; }
        public int ControlIndex { get; set; }
        /// <summary>The tool's tilt in degrees.</summary>
        public double Tilt { get; set; }
        public WUPArcType ArcType { get; set; }
    }
}
