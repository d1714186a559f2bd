/*
 * Gives each enum a single converter subclass that works both as a TypeConverter between the enum
 * and strings and as a WPF IValueConverter. The static constructor builds one instance of the
 * subclass, and the static Convert calls that instance's ConvertToString. ConvertFrom parses text
 * into the enum, and ConvertTo formats through the subclass's ConvertToString.
 */
using System.ComponentModel;
using System.Windows.Data;
using System.Globalization;

namespace Utilities.Converters {
    public abstract class BasicEnumConverter<TConverterClass, TEnumType> : TypeConverter, IValueConverter
        where TConverterClass : BasicEnumConverter<TConverterClass, TEnumType>, new() {
        /// <summary>
        /// Runs once for each closed generic type, so every subclass gets its own Instance.
        /// Creating it needs the new() constraint on TConverterClass.
        /// </summary>
        static BasicEnumConverter() {
            Instance = new TConverterClass();
        }

        private static TConverterClass instance;
        public static TConverterClass Instance {
            get { return instance; }
            private set { instance = value; }
        }

        public abstract string ConvertToString(TEnumType value);

        public static string Convert(TEnumType value) {
            return Instance.ConvertToString(value);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            // Enum.Parse takes member names or numeric text and throws on anything it cannot
            // match. A value that is not a string fails at the cast.
            return System.Enum.Parse(typeof(TEnumType), (string)value);
        }

        /// <summary>
        /// The destinationType argument is ignored, so any target is answered with the subclass's
        /// string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType) {
            return this.ConvertToString((TEnumType)value);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType) {
            return sourceType == typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType) {
            return destinationType == typeof(string);
        }

        /// <summary>
        /// Returns the enum value boxed, for binding code that reads it through the object
        /// signature.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture) {
            return (TEnumType)value;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture) {
            return (int)value;
        }
    }
}
