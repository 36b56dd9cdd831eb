/*
 * A popup page whose layout is defined in its XAML, which is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoHorticultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagHorticultura0304FormacaoProfissional_CadastrarCursoPopupPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        public DiagHorticultura0304FormacaoProfissional_CadastrarCursoPopupPage()
        {
            // Builds the controls from the XAML; named elements are null until this runs.
            InitializeComponent();
        }

    }
}
