/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusAvicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAvicultura01Page : ContentPage
    {
        public DiagAvicultura01Page()
        {
            // Creates the XAML-declared controls; must run before any code uses them.
            InitializeComponent();
        }
    }
}
