/*
 * Xamarin.Forms page whose content comes entirely from its XAML, which the attribute compiles at
 * build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusAvicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAvicultura06Page : ContentPage
    {
        public DiagAvicultura06Page()
        {
            // Builds the XAML-declared controls; without this call the page would show nothing.
            InitializeComponent();
        }
    }
}
