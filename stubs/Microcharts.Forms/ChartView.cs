// Stand-in for Microcharts.Forms (not available here): ChartView, the Xamarin.Forms view that shows
// a Chart. It only holds the chart in its bindable Chart property; it does not draw it.
using Xamarin.Forms;

namespace Microcharts.Forms
{
    public class ChartView : View
    {
        public static readonly BindableProperty ChartProperty = BindableProperty.Create(
            nameof(Chart), typeof(Chart), typeof(ChartView), null);

        public Chart Chart
        {
            get => (Chart)GetValue(ChartProperty);
            set => SetValue(ChartProperty, value);
        }
    }
}
