// Stand-in for Xamarin.Forms.ConvertersPack (not available here): the four converters the XAML
// declares as resources. Numbers are formatted and parsed with the culture the binding passes in.
using System;
using System.Globalization;

namespace Xamarin.Forms.ConvertersPack
{
    /// <summary>Number to currency text ("C") and back.</summary>
    public class CurrencyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value == null ? null : string.Format(culture, "{0:C}", value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => NumberText.Parse(value as string, NumberStyles.Currency, targetType, culture);
    }

    /// <summary>Number to text with two decimals ("N2") and back.</summary>
    public class DecimalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value == null ? null : string.Format(culture, "{0:N2}", value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => NumberText.Parse(value as string, NumberStyles.Number, targetType, culture);
    }

    /// <summary>Text to upper case.</summary>
    public class UpperTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value?.ToString().ToUpper(culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value;
    }

    /// <summary>Text to lower case.</summary>
    public class LowerTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value?.ToString().ToLower(culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value;
    }

    internal static class NumberText
    {
        // Empty text gives null; text that is not a number leaves the source unchanged.
        public static object Parse(string text, NumberStyles styles, Type targetType, CultureInfo culture)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            if (!decimal.TryParse(text, styles, culture, out var number))
                return Binding.DoNothing;
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            return type == typeof(object) || type == typeof(string) ? number : System.Convert.ChangeType(number, type, culture);
        }
    }
}
