using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Mvvm;
using NorviMex.ViewModels;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0315InformacaoPage : ContentPage
    {
        public DiagBoviCorte0315InformacaoPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // BindingContext is set by Prism's ViewModelLocator (AutowireViewModel in the XAML);
            // the cast is not null-checked, so a different BindingContext would throw here.
            DiagBoviCorte0315InformacaoPageViewModel viewModel = BindingContext as DiagBoviCorte0315InformacaoPageViewModel;
            viewModel.OnAppearing();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            DiagBoviCorte0315InformacaoPageViewModel viewModel = BindingContext as DiagBoviCorte0315InformacaoPageViewModel;
            // The view model is notified before base.OnDisappearing runs, mirroring OnAppearing.
            viewModel.OnDisappearing();
            base.OnDisappearing();
        }
    }
}
