/*
 * Popup page with no logic of its own; its layout and controls come entirely from its compiled
 * XAML markup.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0317Caracterizacao_CadastrarPopupPage : PopupPage
    {
        public DiagBoviCorte0317Caracterizacao_CadastrarPopupPage()
        {
            // Must run before any XAML-declared control is touched, since it creates them.
            InitializeComponent();
        }
    }
}
