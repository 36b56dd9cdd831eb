/*
 * Code-behind for a XAML content page that only builds its layout and adds no logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoPiscicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagPiscicultura07CuidadosPage : ContentPage
    {
        public DiagPiscicultura07CuidadosPage()
        {
            InitializeComponent();
        }
    }
}
