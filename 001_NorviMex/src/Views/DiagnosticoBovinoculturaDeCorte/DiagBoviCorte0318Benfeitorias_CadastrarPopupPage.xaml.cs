/*
 * Code-behind for a Rg.Plugins.Popup page whose constructor only loads its XAML, so the popup's
 * content is defined in the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Services;
using Prism;
using Prism.Ioc;
using NorviMex.Core.Models;
using NorviMex.ViewModels;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0318Benfeitorias_CadastrarPopupPage : PopupPage
    {
        public DiagBoviCorte0318Benfeitorias_CadastrarPopupPage()
        {
            // Builds the XAML-declared controls, compiled at build time; without this call the
            // popup shows nothing.
            InitializeComponent();
        }
    }
}
