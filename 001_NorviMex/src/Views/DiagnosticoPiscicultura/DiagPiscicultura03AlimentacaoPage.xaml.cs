/*
 * Code-behind for a XAML page compiled at build time; it only builds its layout and adds no
 * behaviour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace NorviMex.Views.DiagnosticoPiscicultura
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagPiscicultura03AlimentacaoPage : ContentPage
    {
        public DiagPiscicultura03AlimentacaoPage()
        {
            // Builds the controls declared in XAML; anything touching named elements must come
            // after this call.
            InitializeComponent ();
        }
    }
}
