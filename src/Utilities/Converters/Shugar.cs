/*
 * A helper for boolean converters that reads a value as a bool and optionally inverts it according
 * to the parameter.
 */
using System.Windows;

namespace Utilities.Converters
{
    public static class Shugar
    {
        public static bool GetBoolValue(object value, object parameter, System.Globalization.CultureInfo culture)
        {
            // A string parameter is parsed, and bool.Parse throws on text other than true or
            // false. Any other non-null parameter must be a bool or the cast throws.
            bool par = false;
            if (parameter != null)
                if (parameter is string)
                    par = bool.Parse(parameter.ToString());
                else
                    par = (bool)parameter;
            
            bool retVal = false;
            // Null or non-bool values give false before inversion. For example, value true with
            // parameter "True" returns false.
            if (value is bool?)
            {
                bool? bValue = (bool?)value;
                retVal = bValue.HasValue ? bValue.Value : false;
            }
            else if (value is bool)
            {
                retVal = (bool)value;
            }

            if (par) retVal = !retVal;
            return retVal;
        }
    }
}
