using System.Linq;
using System.Xml.Serialization;
using Prism.Events;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using ValraDor.Wpf.Extensions.Base;
using ValraDor.Wpf.Extensions.ObservableCollections;

namespace ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    /// <summary>The positions in a view whose main elements get dimensions, and which of them are joined.</summary>
    public class MainElementPriorities
    {
        public ObservableCollectionEx<DimensionSideAndJoinBetweenItem> Priorities { get; set; } = new ObservableCollectionEx<DimensionSideAndJoinBetweenItem>
        {
            new DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Front, CreateDimensions = true },
            new DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Sides },
            new DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Back }
        };

        public bool Front() => Creates(DimensionElementsInViewPosition.Front);

        public bool Side() => Creates(DimensionElementsInViewPosition.Sides);

        public bool Back() => Creates(DimensionElementsInViewPosition.Back);

        private bool Creates(DimensionElementsInViewPosition position) => Priorities.Any(x => x.Position == position && x.CreateDimensions);
    }

    public class SplitOnEqualitySettings : ViewModelBase
    {
        private bool _splitDimensionsOnEquality;

        /// <summary>Splits a dimension line where its segments are equal.</summary>
        public bool SplitDimensionsOnEquality { get => _splitDimensionsOnEquality; set => SetProperty(ref _splitDimensionsOnEquality, value); }
    }

    /// <summary>
    /// Settings of the Smart Assemblies automatic dimensioning: the view positions dimensioned,
    /// where cut and opening dimensions go and how they share lines, and the dimensioning priority.
    /// </summary>
    public class SmartAssembliesSettingsVM : ViewModelBase
    {
        private DimensionPositioningRules _positioningRule;
        private bool _joinNonStandartCuts, _joinStandartAndNonStandartCuts, _joinStandartCuts, _joinOpeningsInOneLine;
        private double _cutIsOpeningIfBiggerThen;

        /// <summary>The window's event aggregator, handed in by its tree view model.</summary>
        [XmlIgnore]
        public IEventAggregator _eventAggregator;

        public MainElementPriorities MainElementPriorities { get; set; } = new MainElementPriorities();

        public VisibilityVM VisibilityMainElement { get; set; } = new VisibilityVM();

        public SplitOnEqualitySettings MainElementSplitOnEquality { get; set; } = new SplitOnEqualitySettings();

        public DimensionPriorities DimesnionPrioritys { get; set; } = new DimensionPriorities();

        public DimensionPositioningRules PositioningRule { get => _positioningRule; set => SetProperty(ref _positioningRule, value); }
        public bool JoinNonStandartCuts { get => _joinNonStandartCuts; set => SetProperty(ref _joinNonStandartCuts, value); }
        public bool JoinStandartAndNonStandartCuts { get => _joinStandartAndNonStandartCuts; set => SetProperty(ref _joinStandartAndNonStandartCuts, value); }
        public bool JoinStandartCuts { get => _joinStandartCuts; set => SetProperty(ref _joinStandartCuts, value); }
        public bool JoinOpeningsInOneLine { get => _joinOpeningsInOneLine; set => SetProperty(ref _joinOpeningsInOneLine, value); }

        /// <summary>A cut deeper than this is dimensioned as an opening.</summary>
        public double CutIsOpeningIfBiggerThen { get => _cutIsOpeningIfBiggerThen; set => SetProperty(ref _cutIsOpeningIfBiggerThen, value); }
    }
}
