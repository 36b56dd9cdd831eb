/*
 * Lists the current horticulture diagnostic's "formacaoprofissional" answer rows. It opens the
 * course popup modally, either for a tapped row or for a new blank row. The popup returns with a
 * "Popup" parameter; on that arrival the base handling is skipped, but the list is still rebuilt
 * so an added or edited course appears. On leaving, the base class recomputes situacao_04.
 */
using NorviMex.Core.Models;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura0304FormacaoProfissionalPageViewModel : DiagnosticoHorticulturaViewModelGenerico
    {
        private ObservableCollection<educturmadiagnosticohorticulturaopcaoresposta> _Listagem;
        public ObservableCollection<educturmadiagnosticohorticulturaopcaoresposta> Listagem
        {
            get => _Listagem;
            set => SetProperty(ref _Listagem, value);
        }

        public DiagHorticultura0304FormacaoProfissionalPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            BtnVisualizarEventoCommand = new DelegateCommand<educturmadiagnosticohorticulturaopcaoresposta>(ComandoVisualizarEvento);
            BtnCadastrarFormacaoProfissional = new DelegateCommand(ComandoAdicionar);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The base arrival handling runs only on a normal arrival, not on the return from the
            // popup.
            if (!parameters.ContainsKey("Popup"))
            {
                base.OnNavigatedTo(parameters);
            }

            CarregarListagem();
        }

        public void CarregarListagem()
        {
            Listagem = RepositoryWrapper.DiagnosticoHorticulturaOpcaoRespostaRepository.ObterTodos()
                .Where(c => c.diagnosticohorticulturaid == DiagnosticoHorticultura.diagnosticohorticulturaid
                            && c.codigopergunta == "formacaoprofissional").ToObservableCollection();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoHorticultura.situacao_04 = base.CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        public DelegateCommand<educturmadiagnosticohorticulturaopcaoresposta> BtnVisualizarEventoCommand { get; set; }

        public async void ComandoVisualizarEvento(educturmadiagnosticohorticulturaopcaoresposta item)
        {
            // The existing row is passed as is, so the popup's id check sends it to Alterar when
            // it already has an id.
            await NavigationService.NavigateAsync("DiagHorticultura0304FormacaoProfissional_CadastrarCursoPopupPage", new NavigationParameters { { "Item", item } }, true, true);
        }

        public DelegateCommand BtnCadastrarFormacaoProfissional { get; set; }

        /// <summary>
        /// The new row gets only the diagnostic id, so once saved it matches this page's filter;
        /// the popup stamps the question code. Its own id is not set, which leaves the popup's id
        /// check to choose insert.
        /// </summary>
        public async void ComandoAdicionar()
        {
            await NavigationService.NavigateAsync("DiagHorticultura0304FormacaoProfissional_CadastrarCursoPopupPage",
                new NavigationParameters { { "Item", new educturmadiagnosticohorticulturaopcaoresposta { diagnosticohorticulturaid = DiagnosticoHorticultura.diagnosticohorticulturaid } } }, true, true);
        }

        /// <summary>
        /// One fixed true entry, not derived from the listed rows.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            return new bool[] { true };
        }
    }
}
