/*
 * Code-behind for a Xamarin.Forms content page whose layout comes entirely from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoApicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagApicultura05OutrosPage : ContentPage
    {
        public DiagApicultura05OutrosPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
