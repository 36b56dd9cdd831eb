/*
 * A Xamarin.Forms page that loads its compiled XAML and, when Prism navigates to it, keeps its
 * binding context in a public view model field.
 */
using Rg.Plugins.Popup.Services;
using GARSAREL.Framework.Base.Contract.Modelos;
using NorviMex.ViewModels;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoFlorestas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagFlorestaPlantada02Page : ContentPage, INavigationAware
    {
        public DiagFlorestaPlantada02PageViewModel viewModel;

        public DiagFlorestaPlantada02Page()
        {
            InitializeComponent();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
           
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // The cast gives null if the binding context is unset or of another type, so viewModel
            // can be null.
            viewModel = BindingContext as DiagFlorestaPlantada02PageViewModel;
        }
    }
}
