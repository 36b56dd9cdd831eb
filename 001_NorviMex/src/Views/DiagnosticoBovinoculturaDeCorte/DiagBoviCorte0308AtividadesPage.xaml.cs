/*
 * Code-behind for a content page whose XAML is compiled at build time; it adds no fields, handlers
 * or logic beyond building that markup.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Services;
using NorviMex.ViewModels;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0308AtividadesPage : ContentPage
    {
        public DiagBoviCorte0308AtividadesPage()
        {
            // Builds the controls declared in XAML; any code using named elements must follow this
            // call, since those fields are null until it runs.
            InitializeComponent();


        }


    }
}
