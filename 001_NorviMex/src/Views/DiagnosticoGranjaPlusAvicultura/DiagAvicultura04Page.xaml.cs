/*
 * Code-behind for a page whose XAML is compiled at build time and only loaded here.
 */
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusAvicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAvicultura04Page
    {
        public DiagAvicultura04Page()
        {
            // Builds the elements declared in the XAML; they don't exist before this call.
            InitializeComponent();
        }
    }
}
