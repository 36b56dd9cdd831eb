/*
 * Code-behind for a Xamarin.Forms page with compiled XAML; constructing it only loads that markup.
 */
namespace NorviMex.Views.DiagnosticoGranjaPlusSuinocultura
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagSuinocultura02Page : ContentPage
    {
        public DiagSuinocultura02Page()
        {
            // Builds the controls declared in XAML; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
