/*
 * Holds the dimensioning options for one group of elements in a view (front, back or sides) and
 * gives that group a localized caption for the UI.
 */
using Ac.Mui;
using ValraDor.Revit.FramingExtensions4D.Annotations;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D
{
    public class DimensionSideAndJoinBetweenItem : INotifyPropertyChanged
    {
        public DimensionElementsInViewPosition Position;
        private bool _createDimensions;
        public bool CreateDimensions 
        { 
            get => _createDimensions;
            set 
            { 
                _createDimensions = value;
                OnPropertyChanged(nameof(CreateDimensions));
            } 
        }
        /// <summary>
        /// Unlike CreateDimensions, this property raises no PropertyChanged event, so bound
        /// controls are not refreshed when code sets it.
        /// </summary>
        public bool JoinDimensionsBetweenPositions { get; set; }

        /// <summary>
        /// Computed from Position and not serialized. A position without its own label case falls
        /// back to its enum name.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                switch (Position)
                {
                    case DimensionElementsInViewPosition.Front:
                        return Localization.GetString("labelFrontElementsInView");
                    case DimensionElementsInViewPosition.Back:
                        return Localization.GetString("labelBackElementsInView");
                    case DimensionElementsInViewPosition.Sides:
                        return Localization.GetString("labelSideElementsInView");
                    default:
                        return Position.ToString();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
