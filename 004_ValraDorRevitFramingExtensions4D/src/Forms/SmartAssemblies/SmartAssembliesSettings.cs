using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Prism.Events;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using ValraDor.Wpf.Extensions.Base;
using ValraDor.Wpf.Extensions.ObservableCollections;

namespace ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    /// <summary>Where the dimensions of the cuts and openings are placed.</summary>
    public enum DimensionPositioningRules
    {
        NoRule,
        DropToMainElement
    }
}

namespace ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority
{
    /// <summary>The kinds of things of an assembly that get dimensions.</summary>
    public enum DimensionableItemType
    {
        Unknown,
        HostedElements,
        Openings,
        ClosedLoopHoles,
        TotalDimenison,
        CutOpeningByDepth,
        CutOpeningNonStandart,
        HostedMasses,
        HostedSteelElements,
        CutHole,
        Rebar
    }

    /// <summary>One kind of dimensioned thing in the priority list; the selected one is being edited.</summary>
    public class DimensionPriorityItem : ViewModelBase
    {
        private bool _isSelected;

        public DimensionableItemType Item { get; set; }

        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }
    }

    /// <summary>Which sides of a note get underlined, and whether dimension corners are joined.</summary>
    public class NotePositioningSettings : ViewModelBase
    {
        private bool _putNoteUnderlines, _noteUnderlineTop, _noteUnderlineBottom, _noteUnderlineLeft, _noteUnderlineRight, _joinDimensionCorners;

        public bool PutNoteUnderlines { get => _putNoteUnderlines; set => SetProperty(ref _putNoteUnderlines, value); }
        public bool NoteUnderlineTop { get => _noteUnderlineTop; set => SetProperty(ref _noteUnderlineTop, value); }
        public bool NoteUnderlineBottom { get => _noteUnderlineBottom; set => SetProperty(ref _noteUnderlineBottom, value); }
        public bool NoteUnderlineLeft { get => _noteUnderlineLeft; set => SetProperty(ref _noteUnderlineLeft, value); }
        public bool NoteUnderlineRight { get => _noteUnderlineRight; set => SetProperty(ref _noteUnderlineRight, value); }
        public bool JoinDimensionCorners { get => _joinDimensionCorners; set => SetProperty(ref _joinDimensionCorners, value); }
    }

    /// <summary>The order in which the kinds of things are dimensioned, and how notes are placed.</summary>
    public class DimensionPriorities
    {
        public List<DimensionPriorityItem> Priority { get; set; } = Enum.GetValues(typeof(DimensionableItemType)).Cast<DimensionableItemType>()
            .Where(x => x != DimensionableItemType.Unknown).Select(x => new DimensionPriorityItem { Item = x }).ToList();

        public NotePositioningSettings NotePositioningSettings { get; set; } = new NotePositioningSettings();
    }
}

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
