/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusAvicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAvicultura03Page : ContentPage
    {
        public DiagAvicultura03Page()
        {
            // Builds the XAML-defined controls; it must run before any code uses them.
            InitializeComponent();
        }
    }
}
