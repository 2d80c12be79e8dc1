/*
 * A binding converter that turns true into Visible and false into Collapsed, and back again; only
 * Visible converts back to true.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace MathRocks
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing throws if the bound value is null or is not a bool.
            bool boolValue = (bool)value;

            return boolValue ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility visibility = (Visibility)value;

            return (visibility == Visibility.Visible) ? true : false;
        }
    }
}
