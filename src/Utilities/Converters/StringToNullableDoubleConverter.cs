using System;
using System.Windows.Data;

namespace Utilities.Converters
{
    /// <summary>
    /// Represents the string to nullable double converter.
    /// </summary>
    [ValueConversion(typeof(string), typeof(double?))]
    public class StringToNullableDoubleConverter : IValueConverter
    {
        /// <summary>
        /// Converts data from one type to another type.
        /// </summary>
        /// <param name="value">Source value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any non-string value, null or "" clears the target to null instead of failing the
            // binding.
            var stringValue = value as string;
            if (String.IsNullOrEmpty(stringValue))
            {
                return null;
            }

            double result;
            // TryParse here uses the current thread culture, not the culture argument. Text that
            // does not parse gives null, not an error.
            if (Double.TryParse(stringValue, out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Converts data from one format to another format.
        /// </summary>
        /// <param name="value">Source value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed double gets past this; any other value converts back to null.
            var doubleValue = value as double?;
            if (!doubleValue.HasValue)
            {
                return null;
            }

            return doubleValue.ToString();
        }
    }
}
