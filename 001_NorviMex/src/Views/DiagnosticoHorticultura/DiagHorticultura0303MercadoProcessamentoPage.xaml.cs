/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoHorticultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagHorticultura0303MercadoProcessamentoPage : ContentPage
    {
        public DiagHorticultura0303MercadoProcessamentoPage()
        {
            // Builds the controls declared in XAML, so it must run before any code touches them.
            InitializeComponent();
        }
    }
}
