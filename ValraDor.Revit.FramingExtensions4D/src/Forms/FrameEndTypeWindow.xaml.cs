/*
 * A WPF window exposes a frame end type, defaulting to _0Y2X, and raises PropertyChanged when it
 * is set, so bindings in its XAML can follow it.
 */
using ValraDor.Revit.FramingExtensions4D.FramingJoins;
using System.ComponentModel;
using System.Windows;

namespace ValraDor.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Логика взаимодействия для FrameEndTypeWindow.xaml
    /// </summary>
    public partial class FrameEndTypeWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The setter raises the notification on every assignment, even when the value is the same.
        /// </summary>
        public FrameEndType EndType { get => _endType; set { _endType = value; RaisePropertyChanged("EndType"); } }

        private FrameEndType _endType = FrameEndType._0Y2X;
        public FrameEndTypeWindow()
        {
            InitializeComponent();
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if ((handler != null))
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
