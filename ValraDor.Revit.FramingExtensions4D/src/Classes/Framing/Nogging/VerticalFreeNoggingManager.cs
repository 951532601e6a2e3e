using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Opening;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
    /// <summary>
    /// Places the free vertical noggings of a frame by its rule.
    /// </summary>
    public class VerticalFreeNoggingManager
    {
        public VerticalFreeNoggingRule Settings { get; set; } = new();
    }

    /// <summary>
    /// The rule's own settings; a VerticalFreeNogingInfo once the rule is configured.
    /// </summary>
    public class VerticalFreeNoggingRule
    {
        public AdditionalSerializableSettingsBase Settings { get; set; }
    }
}
