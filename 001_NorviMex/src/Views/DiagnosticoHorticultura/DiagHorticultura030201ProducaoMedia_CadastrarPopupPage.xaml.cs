/*
 * Code-behind for a popup page built on the Rg.Plugins.Popup PopupPage; its constructor just loads
 * the compiled XAML layout.
 */
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoHorticultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagHorticultura030201ProducaoMedia_CadastrarPopupPage : PopupPage
    {
        public DiagHorticultura030201ProducaoMedia_CadastrarPopupPage()
        {
            // Builds the controls declared in the paired XAML, without which the popup would show
            // no content.
            InitializeComponent();
        }
    }
}
