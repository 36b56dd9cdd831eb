/*
 * Popup page whose layout is defined in its paired XAML, compiled at build time.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoHorticultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagHorticultura030202QuantoEPI_CadastrarPopupPage : PopupPage
    {
        public DiagHorticultura030202QuantoEPI_CadastrarPopupPage()
        {
            // Creates the XAML-declared controls; they stay unset until this runs.
            InitializeComponent();
        }
    }
}
