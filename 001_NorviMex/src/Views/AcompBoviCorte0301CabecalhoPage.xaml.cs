/*
 * Code-behind for a Xamarin.Forms page whose constructor only builds the layout declared in XAML.
 */
using NorviMex.Core.Models.ViewModel.AcompanhamentoViewModel.BovinoculturaCorteViewModel;
using Prism.Commands;
using Prism.Events;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NorviMex.Views
{
    public partial class AcompBoviCorte0301CabecalhoPage : ContentPage
    {
        public AcompBoviCorte0301CabecalhoPage()
        {
            // Loads the paired XAML; without this call the page shows nothing and named elements
            // stay null.
            InitializeComponent();
        }
    }
}
