using NorviMex.Helpers;
using NorviMex.Layout;
using NorviMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.AcompanhamentoBovinoculturaDeCorte
{
    public partial class AcompBoviCorte0302MovimentacaoPage : ContentPage
    {
        public AcompBoviCorte0302MovimentacaoPage()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which assigns the named entry fields; before
            // that call they are null.
            AplicarBindings();
        }

        private void AplicarBindings()
        {
            // nameof ties each binding path to the view model property, so renaming that property
            // fails to compile instead of silently leaving the entry unbound.
            qtdemovimentosaida.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.qtdemovimentosaida));
            pesomediosaida.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.pesomediosaida));
            CategoriaDestino.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.CategoriaDestino));
            pesomediomesanterior.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.pesomediomesanterior));
            pesomedioatual.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.pesomedioatual));
        }
    }
}
