/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time; it adds no logic of
 * its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoLeite
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagnosticoLeite0306ManejoReprodutivoPage : ContentPage
    {
        public DiagnosticoLeite0306ManejoReprodutivoPage()
        {
            // Builds the controls declared in XAML, so named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
