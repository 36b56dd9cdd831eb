/*
 * Code-behind for a Xamarin.Forms content page whose layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoOvinocultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagOvino05Page : ContentPage
    {
        public DiagOvino05Page()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
