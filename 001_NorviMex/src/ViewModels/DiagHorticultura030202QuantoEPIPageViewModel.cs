/*
 * Lists the current horticulture diagnostic's answer rows with question code "epi" and opens a
 * tapped row in a modal popup for editing. The list is rebuilt from the repository on every
 * arrival, including the return from the popup. That return carries a "Popup" parameter, which
 * makes the page skip only the base arrival handling. On leaving, the base class recomputes the
 * diagnostic's situacao_0202.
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
    public class DiagHorticultura030202QuantoEPIPageViewModel : DiagnosticoHorticulturaViewModelGenerico
    {
        private ObservableCollection<educturmadiagnosticohorticulturaopcaoresposta> _Listagem;
        public ObservableCollection<educturmadiagnosticohorticulturaopcaoresposta> Listagem
        {
            get => _Listagem;
            set => SetProperty(ref _Listagem, value);
        }

        public DiagHorticultura030202QuantoEPIPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            BtnVisualizarEventoCommand = new DelegateCommand<educturmadiagnosticohorticulturaopcaoresposta>(ComandoVisualizarEvento);
        }

        public DelegateCommand<educturmadiagnosticohorticulturaopcaoresposta> BtnVisualizarEventoCommand { get; set; }

        /// <summary>
        /// The tapped row goes to the popup under "Item". The popup's save then chooses insert or
        /// update from the row's id.
        /// </summary>
        public async void ComandoVisualizarEvento(educturmadiagnosticohorticulturaopcaoresposta item)
        {
            await NavigationService.NavigateAsync("DiagHorticultura030202QuantoEPI_CadastrarPopupPage", new NavigationParameters { { "Item", item } }, true, true);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // A return from the popup carries the "Popup" key, so the base handling runs only on a
            // normal arrival. The reload below runs in both cases, so a row saved in the popup
            // shows up here.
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
                            && c.codigopergunta == "epi").ToObservableCollection();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoHorticultura.situacao_0202 = base.CalculaSituacao();

            base.OnNavigatedFrom(parameters);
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
