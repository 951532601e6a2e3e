/*
 * Extends top cripple settings with a start offset and a virtual-header placement flag, and can be
 * built from existing top cripple settings.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations;
using ValraDor.Utilities;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.JoinedOpening;

public class JoinedCrippleSettings : TopCrippleSettings
{

    public double StartOffset { get; set; }

    public bool TopCripplesPlacingByVirtualHeader { get; set; }
    public JoinedCrippleSettings()
    {

    }

    public JoinedCrippleSettings(TopCrippleSettings settings)
    {
        // The given settings are the source and this new instance is the target of the copy.
        settings.CopyBaseClassValuesToDerivedClass(this);
    }
}
