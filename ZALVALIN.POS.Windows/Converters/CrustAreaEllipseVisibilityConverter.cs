/*
 * A WPF value converter that compares a pizza crust area value with the area passed as the
 * converter parameter. It returns the string "visible" on a match and "Collapsed" otherwise,
 * including when either input is missing or is not an enumPizzaCrustArea. Converting back throws
 * NotImplementedException.
 */
using ZALVALIN.Domain.Common.Models;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALVALIN.POS.Windows.Converters
{
    public class CrustAreaEllipseVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is enumPizzaCrustArea && parameter is enumPizzaCrustArea)
            {
                var Val1 = (enumPizzaCrustArea)value;
                var Val2 = (enumPizzaCrustArea)parameter;
                return Val1 == Val2 ? "visible" : "Collapsed";
            }
            return "Collapsed";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
