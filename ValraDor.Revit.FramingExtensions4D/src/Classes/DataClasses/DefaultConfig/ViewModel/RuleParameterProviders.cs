using ValraDor.Wpf.Extensions.Base;
using ValraDor.Wpf.Extensions.ObservableCollections;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    /// <summary>A tab of the framing configuration tree with the rule pages it shows.</summary>
    public class NameIRuleParameterProviderExtended : ViewModelBase
    {
        private string _name;
        private string _imageResourceName;
        private bool _isVisible = true;

        public string TAG { get; set; }

        public string Name { get => _name; set => SetProperty(ref _name, value); }

        public string ImageResourceName { get => _imageResourceName; set => SetProperty(ref _imageResourceName, value); }

        public bool IsVisible { get => _isVisible; set => SetProperty(ref _isVisible, value); }

        public ObservableCollectionEx<IRuleParameterExtendedProvider> RuleParamProvider { get; set; } = new ObservableCollectionEx<IRuleParameterExtendedProvider>();
    }

    /// <summary>The rules of one nogging row; rows are counted from 0.</summary>
    public class NoggingInfoVM : RuleParameterExtendedProviderBase
    {
        public int Index { get; set; }

        /// <summary>" II", " III", ... for the rows after the first; the first row gets none.</summary>
        public static string GetRomanNumberFromIndexSkipFirst(int index)
        {
            if (index <= 0)
                return "";

            int number = index + 1;
            string roman = "";
            int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string[] numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            for (int i = 0; i < values.Length; i++)
            {
                for (; number >= values[i]; number -= values[i])
                    roman += numerals[i];
            }

            return " " + roman;
        }
    }
}
