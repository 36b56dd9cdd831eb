/*
 * Code-behind for a compiled XAML page whose constructor only loads the markup-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoOvinocultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagOvino02Page : ContentPage
    {
        public DiagOvino02Page()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
