/*
 * Code-behind for a Xamarin.Forms page whose content is declared entirely in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusSuinocultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagSuinocultura04Page : ContentPage
    {
        public DiagSuinocultura04Page()
        {
            // Builds the XAML-defined elements; anything touching named controls must run after
            // this call.
            InitializeComponent();
        }
    }
}
