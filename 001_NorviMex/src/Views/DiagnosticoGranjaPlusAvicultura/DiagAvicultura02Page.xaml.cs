/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusAvicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAvicultura02Page : ContentPage
    {
        public DiagAvicultura02Page()
        {
            // Builds the page's controls from the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
