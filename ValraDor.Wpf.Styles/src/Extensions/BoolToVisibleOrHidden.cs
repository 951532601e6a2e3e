using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ValraDor.Wpf.Extensions.Converters
{
    /// <summary>
    /// true gives Visible; anything else gives Hidden, which keeps the element's layout space.
    /// </summary>
    public class BoolToVisibleOrHidden : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is true ? Visibility.Visible : Visibility.Hidden;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is Visibility.Visible;
    }
}
