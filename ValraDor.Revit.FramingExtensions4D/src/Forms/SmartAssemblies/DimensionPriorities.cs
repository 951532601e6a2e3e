using System;
using System.Collections.Generic;
using System.Linq;
using ValraDor.Wpf.Extensions.Base;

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
