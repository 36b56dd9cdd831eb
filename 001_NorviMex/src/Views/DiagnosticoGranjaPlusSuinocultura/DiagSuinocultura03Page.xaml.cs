/*
 * Xamarin.Forms page whose layout comes from its compiled XAML; the code adds no behavior of its
 * own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusSuinocultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagSuinocultura03Page : ContentPage
    {
        public DiagSuinocultura03Page()
        {
            // Builds the controls defined in the XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
