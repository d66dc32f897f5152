using System;
using System.Globalization;
using System.Windows.Data;

namespace VoyageWPF.Common.Converters
{
    /// <summary>
    /// Group header of the event lists, given by RelativeDate.GetGroupName.
    /// </summary>
    public class RelativeDateValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return RelativeDate.GetGroupName(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A time becomes its day relative to today ("Сегодня", "Вчера" or the date); any other value,
    /// such as a facility name, is its own header. Kept apart from the WPF converter so that it
    /// also runs where WPF cannot be loaded.
    /// </summary>
    public static class RelativeDate
    {
        public static object GetGroupName(object value)
        {
            if (!(value is DateTime))
                return value;

            var date = ((DateTime)value).Date;
            if (date == DateTime.Today)
                return "Сегодня";
            if (date == DateTime.Today.AddDays(-1))
                return "Вчера";
            return date.ToString("dd.MM.yyyy");
        }
    }
}
