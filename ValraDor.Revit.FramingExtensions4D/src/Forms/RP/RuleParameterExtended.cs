namespace ValraDor.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>One rule parameter with its value, whatever its type.</summary>
    public class RuleParameterExtended
    {
        public object ValueObject { get; set; }
    }
}
