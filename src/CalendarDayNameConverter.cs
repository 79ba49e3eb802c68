/*
 * Shortens a day name to its first letter for display in a calendar: the first character of
 * value's string is matched against a fixed list of initials and returned, or an empty string if
 * it matches none; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Mega_Lotto
{

    [ValueConversion(typeof(string), typeof(string))]
    public class CalendarDayNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string[] dayList = {"S", "M", "T", "W", "T", "F", "S"};
            for (int i=0; i<dayList.Length; i++)
            {
                // Matching is case-sensitive, so "monday" yields an empty string; a null value or
                // an empty string throws here.
                if (dayList [i] == value.ToString().Substring (0, 1))
                {
                    return dayList [i];
                }
            }
            return string.Empty;
        }
			
        public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (DependencyProperty.UnsetValue);
        }
    }
}
