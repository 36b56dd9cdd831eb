/*
 * A Xamarin.Forms content page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusSuinocultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagSuinocultura07Page : ContentPage
    {
        public DiagSuinocultura07Page()
        {
            // Loads the XAML-defined controls; they are unavailable before this call.
            InitializeComponent();
        }
    }
}
