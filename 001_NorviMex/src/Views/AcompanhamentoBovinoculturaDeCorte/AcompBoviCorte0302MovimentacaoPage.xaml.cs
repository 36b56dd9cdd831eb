/*
 * Binds the Entry controls of a cattle movement page declared in XAML to view model properties and
 * commands by property name. The constructor loads the XAML tree first. It then attaches the
 * title, the editable fields with their return-key commands, and a further group of text bindings.
 * All paths resolve at runtime against the page's BindingContext, so values appear only when that
 * context has members with these names.
 */
using NorviMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.AcompanhamentoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcompBoviCorte0302MovimentacaoPage : ContentPage
    {
        /// <summary>
        /// Order matters here: the named controls are fields filled by InitializeComponent, so
        /// calling either binding method before it would dereference null.
        /// </summary>
        public AcompBoviCorte0302MovimentacaoPage()
        {
            InitializeComponent();
            InitializeBindings();
            AplicarBindings();
        }

        /// <summary>
        /// Binds five more Entry texts without an explicit mode, so each uses the default mode that
        /// Entry.TextProperty defines. None of these entries gets a return command.
        /// </summary>
        private void AplicarBindings()
        {
            // nameof checks the name against the view model type only at compile time. If the
            // runtime context lacks the property, the Entry stays empty and nothing is thrown.
            qtdemovimentosaida.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.qtdemovimentosaida));
            pesomediosaida.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.pesomediosaida));
            CategoriaDestino.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.CategoriaDestino));
            pesomediomesanterior.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.pesomediomesanterior));
            pesomedioatual.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.pesomedioatual));
        }

        /// <summary>
        /// Binds the page title, then the movement form inputs in TwoWay mode so typed text flows
        /// back into the view model. Entries that feed a calculation also bind ReturnCommand, so
        /// pressing return in them runs the named command.
        /// </summary>
        private void InitializeBindings()
        {
            this.SetBinding(TitleProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.Title));

            categoria.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.Categoria), BindingMode.TwoWay);

            // Opening count, births, deaths, sale quantity and bought quantity all share
            // BtnCalcularComando. qtdeatual has no return command.
            qtdemesanterior.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.qtdemesanterior), BindingMode.TwoWay);
            qtdemesanterior.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnCalcularComando));

            qtdenascimento.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.qtdenascimento), BindingMode.TwoWay);
            qtdenascimento.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnCalcularComando));

            qtdemorte.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.qtdemorte), BindingMode.TwoWay);
            qtdemorte.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnCalcularComando));

            qtdeatual.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.qtdeatual), BindingMode.TwoWay);

            vendaqtde.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.vendaqtde), BindingMode.TwoWay);
            vendaqtde.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnCalcularComando));

            // Sale individual weight in kg and carcass yield both trigger the same per-head weight
            // command. The arroba entry below them has no command of its own.
            vendapesoindividualemkg.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.vendapesoindividualemkg), BindingMode.TwoWay);
            vendapesoindividualemkg.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnVendaCalcularPesoIndividualComando));

            vendarendimentocarcaca.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.vendarendimentocarcaca), BindingMode.TwoWay);
            vendarendimentocarcaca.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnVendaCalcularPesoIndividualComando));

            vendapesoindividualemarroba.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.vendapesoindividualemarroba), BindingMode.TwoWay);

            vendavalorunitario.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.vendavalorunitario), BindingMode.TwoWay);
            // Only the unit value triggers BtnVendaCalcularValorUnitarioReaisCabeca. The
            // reais-per-head entry beneath it has no return command.
            vendavalorunitario.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnVendaCalcularValorUnitarioReaisCabeca));

            vendavalorunitarioreaiscabeca.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.vendavalorunitarioreaiscabeca), BindingMode.TwoWay);

            qtdecomprada.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.qtdecomprada), BindingMode.TwoWay);
            qtdecomprada.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnCalcularComando));

            pesomediocompra.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.pesomediocompra), BindingMode.TwoWay);
            // Average purchase weight and value per head both run
            // BtnCompraCalcularValorMedioReaisKg. The per-kg entry below them has none.
            pesomediocompra.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnCompraCalcularValorMedioReaisKg));

            valormedioreaisporcabeca.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.valormedioreaisporcabeca), BindingMode.TwoWay);
            valormedioreaisporcabeca.SetBinding(Entry.ReturnCommandProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.BtnCompraCalcularValorMedioReaisKg));

            valormedioreaisporkg.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.valormedioreaisporkg), BindingMode.TwoWay);

            // qtdemovimentoentrada is bound TwoWay with no return command, so editing it triggers
            // no calculation.
            qtdemovimentoentrada.SetBinding(Entry.TextProperty, nameof(AcompBoviCorte0302MovimentacaoPageViewModel.qtdemovimentoentrada), BindingMode.TwoWay);
        }
    }
}
