/*
 * Xamarin.Forms page code-behind whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoHorticultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagHorticultura0304FormacaoProfissionalPage : ContentPage
    {

        public DiagHorticultura0304FormacaoProfissionalPage()
        {
            // Builds the page's controls from its XAML.
            InitializeComponent();
        }
    }
}
