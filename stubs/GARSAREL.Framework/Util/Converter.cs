// Stand-in for the in-house GARSAREL framework (Util.Converter): the XAML converters the pages declare.
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARSAREL.Framework.Util.Converter
{
    public class BooleanInverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }

    /// <summary>true → "Sim", false → "Não"; also usable as a markup extension.</summary>
    public class BooleanToStringConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool b ? (b ? "Sim" : "Não") : string.Empty;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => "Sim".Equals(value);

        public object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
