/*
 * Lists the records that ObterTodosBenfeitorias returns for the current cattle diagnostic and
 * opens a modal popup to add or edit one. The list is rebuilt on every arrival, including the
 * return from the popup. base.OnNavigatedTo runs only when no "Popup" parameter is present.
 * Leaving the page stores CalculaSituacao's result in situacao_18, and Preenchimentos supplies
 * Validar18's checks.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0318BenfeitoriasPageViewModel : UtilViewModel.DiagnosticoBovCorteViewModelGenerico
    {
        #region Propriedades

        private ObservableCollection<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> _Benfeitorias;
        public ObservableCollection<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> Benfeitorias
        {
            get { return _Benfeitorias; }
            set { SetProperty(ref _Benfeitorias, value); }
        }


        #endregion

        #region Commands

        #endregion

        #region Construtor

        public DiagBoviCorte0318BenfeitoriasPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            BtnVisualizarEventoCommand = new DelegateCommand<educturmadiagnosticobovinoculturacortebenfeitoriamaquina>(ComandoVisualizarEvento);
            BtnAdicionarCommand = new DelegateCommand(ComandoAdicionar);
        }

        #endregion

        #region Eventos

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (!parameters.ContainsKey("Popup"))
            {
                base.OnNavigatedTo(parameters);
            }

            // Filtered by diagnosticocorteid after loading. A new collection is assigned each
            // time, so the bound list refreshes after the popup saves.
            Benfeitorias = RepositoryWrapper.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository.ObterTodosBenfeitorias().Where(c => c.diagnosticocorteid == DiagnosticoBovinoculturaCorte.diagnosticocorteid).ToObservableCollection();
        }


        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before base.OnNavigatedFrom runs.
            DiagnosticoBovinoculturaCorte.situacao_18 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        #endregion

        public DelegateCommand BtnAdicionarCommand { get; set; }
        /// <summary>
        /// The new record carries only the diagnostic id. The popup sets tipo to "benfeitoria" on
        /// save and inserts the record when its id is 0.
        /// </summary>
        public async void ComandoAdicionar()
        {
            await NavigationService.NavigateAsync("DiagBoviCorte0318Benfeitorias_CadastrarPopupPage", new NavigationParameters { { "Benfeitoria", new educturmadiagnosticobovinoculturacortebenfeitoriamaquina() { diagnosticocorteid = DiagnosticoBovinoculturaCorte.diagnosticocorteid } } }, useModalNavigation: true);
        }

        public DelegateCommand<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> BtnVisualizarEventoCommand { get; set; }
        /// <summary>
        /// Looks the record up again by id through ObterTodos instead of passing the tapped item
        /// straight on. Single throws unless exactly one record has that id.
        /// </summary>
        public async void ComandoVisualizarEvento(educturmadiagnosticobovinoculturacortebenfeitoriamaquina item)
        {
            var benfeitoria = RepositoryWrapper.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository.ObterTodos().Where(c => c.diagnosticobovinoculturacortebenfeitoriamaquinaid == item.diagnosticobovinoculturacortebenfeitoriamaquinaid).Single();

            await NavigationService.NavigateAsync("DiagBoviCorte0318Benfeitorias_CadastrarPopupPage", new NavigationParameters { { "Benfeitoria", benfeitoria } }, useModalNavigation: true);
        }

        public override bool[] Preenchimentos()
        {
            var valida = new NorviMex.Core.Service.EducTurma.Validacao.DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte);
            return valida.Validar18();
        }
    }
}
