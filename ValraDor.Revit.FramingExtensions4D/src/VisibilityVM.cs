/*
 * View model for three view-side flags (front, side and back) that raises a notification on each
 * change. It keeps Front switched on and locked while Side or Back is chosen. SettingsChangeed
 * applies that rule and has the shape of a PropertyChanged handler. GetCopy and the copy
 * constructor duplicate the settings.
 */
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Ac.Mui;
using ValraDor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace ValraDor.Revit.FramingExtensions4D
{
    public class VisibilityVM : INotifyPropertyChanged
    {
        private bool _back;
        private bool _front = true;
        private bool _side = true;
        public bool IncludePrecastConcreateToConreate { get; set; }

        public VisibilityVM()
        {
        }

        /// <summary>
        /// Copies only the three flags. IncludePrecastConcreateToConreate and the read-only flag
        /// keep their defaults, false and true.
        /// </summary>
        public VisibilityVM(VisibilityVM from)
        {
            Back = from.Back;
            Front = from.Front;
            Side = from.Side;
        }
        
        public bool Front
        {
            get => _front;
            set
            {
                _front = value;
                OnPropertyChanged(nameof(Front));
            }
        }

        public bool Side
        {
            get => _side;
            set
            {
                _side = value;
                OnPropertyChanged(nameof(Side));
            }
        }

        public bool Back
        {
            get => _back;
            set
            {
                _back = value;
                OnPropertyChanged(nameof(Back));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private bool _isMainGeomentryFrontReadOnly = true;

        [XmlIgnore]
        public bool IsMainGeomentryFrontReadOnly
        {
            get => _isMainGeomentryFrontReadOnly;
            set
            {
                _isMainGeomentryFrontReadOnly = value;
                OnPropertyChanged(nameof(IsMainGeomentryFrontReadOnly));
            }
        }

        /// <summary>
        /// Example: with Side false, Back true and Front false, the read-only flag is set and Front
        /// is turned on. With Side and Back both false, Front becomes editable and keeps its value.
        /// Each flag is assigned only when it differs, so no extra change events fire.
        /// </summary>
        public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!Side && !Back)
                {
                    if (IsMainGeomentryFrontReadOnly)
                        IsMainGeomentryFrontReadOnly = false;
                }
                else
                {
                    if (!IsMainGeomentryFrontReadOnly)
                        IsMainGeomentryFrontReadOnly = true;

                    if (!Front)
                        Front = true;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// MemberwiseClone copies every field, including the PropertyChanged delegate, so the copy
        /// notifies the same subscribers as the original.
        /// </summary>
        public VisibilityVM GetCopy()
        {
            return (VisibilityVM)MemberwiseClone();
        }
    }
}
