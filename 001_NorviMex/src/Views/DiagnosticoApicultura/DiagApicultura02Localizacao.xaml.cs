/*
 * Xamarin.Forms page whose layout is declared in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoApicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagApicultura02Localizacao : ContentPage
    {
        public DiagApicultura02Localizacao()
        {
            // Builds the XAML-declared controls; the page stays empty without this call.
            InitializeComponent();
        }
    }
}
