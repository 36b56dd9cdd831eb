/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoPiscicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagPiscicultura05ManejoPage : ContentPage
    {
        public DiagPiscicultura05ManejoPage()
        {
            // Builds the XAML-declared controls, so they exist only after this call.
            InitializeComponent();
        }
    }
}
