/*
 * Defines what a rule page of a framing configuration exposes, and a view model base that holds
 * these values with settable properties.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.Mark;
using ValraDor.Wpf.Extensions.Base;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>One page of a framing rule configuration: the rule parameters of one stud type.</summary>
    public interface IRuleParameterExtendedProvider
    {
        string TAG { get; }

        string GroupName { get; }

        StudType StudsType { get; }

        string DisplayName { get; set; }
    }

    public class RuleParameterExtendedProviderBase : ViewModelBase, IRuleParameterExtendedProvider
    {
        private string _displayName;

        public string TAG { get; set; }

        public string GroupName { get; set; }

        public StudType StudsType { get; set; }

        /// <summary>
        /// Routes through SetProperty so bound views learn of renames; the other properties notify
        /// no one when set.
        /// </summary>
        public string DisplayName { get => _displayName; set => SetProperty(ref _displayName, value); }
    }
}
