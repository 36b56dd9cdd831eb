/*
 * Code-behind for a XAML page whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoAgroindustria
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAgroIndustria05CreditoRuralPage
    {
        public DiagAgroIndustria05CreditoRuralPage()
        {
            // Builds the page's controls from its XAML; they do not exist until this runs.
            InitializeComponent();
        }
    }
}
