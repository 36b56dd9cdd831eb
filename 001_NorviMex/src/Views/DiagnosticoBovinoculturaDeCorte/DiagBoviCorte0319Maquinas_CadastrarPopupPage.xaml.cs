/*
 * Code-behind for a popup page whose layout and controls come entirely from its XAML, compiled at
 * build time.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0319Maquinas_CadastrarPopupPage : PopupPage
    {
        public DiagBoviCorte0319Maquinas_CadastrarPopupPage()
        {
            // Builds the XAML-defined controls; they are null until this call runs.
            InitializeComponent();
        }
    }
}
