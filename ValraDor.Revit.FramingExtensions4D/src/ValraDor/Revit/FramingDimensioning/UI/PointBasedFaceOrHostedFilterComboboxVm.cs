/*
 * Combo box view model offering three PointFaceOrHostBasedFilter values with localized captions.
 * The selection is read from and written directly to a FilterElementsConfiguration. Its visibility
 * is set from outside, and it is forced to collapsed for junior users of smart dimensions.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Ac.Mui;
using Localization = Ac.Mui.Localization;
using ValraDor.Common.Model;
using ValraDor.CommonControls.UI.DisplayModel;
using ValraDor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using ValraDor.Revit.FramingExtensions4D;

namespace ValraDor.Revit.FramingDimensioning.UI
{
    public class PointBasedFaceOrHostedFilterComboboxVm : ComboBoxVm<PointFaceOrHostBasedFilter>
    {
        /// <summary>
        /// Null when the parameterless constructor is used. CurrentItem needs a model, because it
        /// reads and writes this object directly.
        /// </summary>
        private readonly FilterElementsConfiguration _model = null;
        private Visibility _isVisible = Visibility.Collapsed;

        public Visibility IsVisible
        {
            get
            {
                // Junior proficiency hides the combo box whatever the stored value is.
                // SetVisibility still keeps that value for other levels.
                if (GLOBAL_SETTINGS.UserProficiencySmartDimensions == ValraDor.CommonControls.UI.UserProficiencyLevel.Junior)
                    return Visibility.Collapsed;

                return _isVisible;
            }
            private set => SetProperty(ref _isVisible, value);
        }

        /// <summary>
        /// this() fills AvailableItems first, so the item list exists even before the model is
        /// assigned.
        /// </summary>
        public PointBasedFaceOrHostedFilterComboboxVm(FilterElementsConfiguration model) : this()
        {

            _model = model;
        }

        public PointBasedFaceOrHostedFilterComboboxVm()
        {
            Init();
        }

        private void Init()
        {
            AvailableItems = new ObservableCollection<DisplayModel<PointFaceOrHostBasedFilter>>
                {
                    new DisplayModel<PointFaceOrHostBasedFilter>(PointFaceOrHostBasedFilter.All.ToString(), Localization.GetString("globalCaptionAll"), PointFaceOrHostBasedFilter.All),
                    new DisplayModel<PointFaceOrHostBasedFilter>(PointFaceOrHostBasedFilter.OnlyFaceBased.ToString(), Localization.GetString("globalCaptionOnlyFaceBased"), PointFaceOrHostBasedFilter.OnlyFaceBased),
                    new DisplayModel<PointFaceOrHostBasedFilter>(PointFaceOrHostBasedFilter.OnlyHostObjects.ToString(), Localization.GetString("globalCaptionOnlyHosted"), PointFaceOrHostBasedFilter.OnlyHostObjects),
                };
        }

        /// <summary>
        /// No selection is stored locally. The getter returns the model's value, so a change made
        /// elsewhere to the model shows up on the next read, though no change event is raised for
        /// it.
        /// </summary>
        public override PointFaceOrHostBasedFilter CurrentItem
        {
            get
            {
                return _model.FaceOrHostBasedFilter;
            }
            set
            {
                _model.FaceOrHostBasedFilter = value;
                OnPropertyChanged(nameof(CurrentItem));
            }
        }
        
        public void SetVisibility(Visibility visibility)
        {
            IsVisible = visibility;
        }
        
    }
}
