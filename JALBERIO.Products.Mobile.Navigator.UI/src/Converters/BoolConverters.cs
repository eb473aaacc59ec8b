using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Converters
{
    /// <summary>
    /// True when the value is null or an empty string.
    /// </summary>
    public class IsNullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null || (value is string text && text.Length == 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// True when the value is neither null nor an empty string.
    /// </summary>
    public class IsNotNullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value == null || (value is string text && text.Length == 0));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class ReverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }
    }

    /// <summary>
    /// True when a string or collection has at least one element.
    /// </summary>
    public class LengthGreaterThanZero : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string text)
            {
                return text.Length > 0;
            }
            return value is ICollection items && items.Count > 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Multiplies a number (for example a row count) by the height given as parameter.
    /// </summary>
    public class HeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var factor = parameter == null ? 1d : System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
            return value == null ? 0d : System.Convert.ToDouble(value, CultureInfo.InvariantCulture) * factor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
