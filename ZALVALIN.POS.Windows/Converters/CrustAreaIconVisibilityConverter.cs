/*
 * A binding converter that returns the string "hidden" for a null value and "visible" for any
 * other value, ignoring the parameter. Converting back throws NotImplementedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALVALIN.POS.Windows.Converters
{
    public class CrustAreaIconVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? "hidden" : "visible";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
