using ValraDor.Wpf.Extensions.ObservableCollections;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings
{
    /// <summary>
    /// Opening rules shown on two tabs; a parameter's value may hold the rule pages of the second tab.
    /// </summary>
    public class DoubleTabOpeningRuleParameterProviderBase : RuleParameterExtendedProviderBase
    {
        public ObservableCollectionEx<Forms.RP.RuleParameterExtended> RuleParameters { get; set; } = new ObservableCollectionEx<Forms.RP.RuleParameterExtended>();
    }
}
