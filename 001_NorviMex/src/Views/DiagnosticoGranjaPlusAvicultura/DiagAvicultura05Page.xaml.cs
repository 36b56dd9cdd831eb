/*
 * A Xamarin.Forms page whose XAML is compiled at build time; its constructor only loads that
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusAvicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAvicultura05Page : ContentPage
    {
        public DiagAvicultura05Page()
        {
            // Builds the controls declared in XAML; any x:Name fields stay null until this runs.
            InitializeComponent();
        }
    }
}
