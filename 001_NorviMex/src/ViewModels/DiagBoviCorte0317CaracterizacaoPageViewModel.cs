/*
 * Lists the pasture records of the current cattle diagnostic and opens a modal popup to add or
 * edit one. The list is reloaded from the repository on every arrival, including the return from
 * the popup, so saved changes appear. base.OnNavigatedTo runs only when no "Popup" parameter is
 * present. Leaving the page stores CalculaSituacao's result in situacao_17, and Preenchimentos
 * supplies Validar17's checks.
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
    public class DiagBoviCorte0317CaracterizacaoPageViewModel : UtilViewModel.DiagnosticoBovCorteViewModelGenerico
    {
        #region Propriedades

        private ObservableCollection<educturmadiagnosticobovinoculturacortepastagem> _Pastagens;
        public ObservableCollection<educturmadiagnosticobovinoculturacortepastagem> Pastagens
        {
            get { return _Pastagens; }
            set { SetProperty(ref _Pastagens, value); }
        }


        #endregion

        #region Commands

        #endregion

        #region Construtor

        public DiagBoviCorte0317CaracterizacaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            VisualizarEventoCommand = new DelegateCommand<educturmadiagnosticobovinoculturacortepastagem>(ComandoVisualizarEvento);
            AdicionarCommand = new DelegateCommand(ComandoAdicionar);
        }

        public DelegateCommand<educturmadiagnosticobovinoculturacortepastagem> VisualizarEventoCommand { get; set; }
        /// <summary>
        /// Passes the tapped list item itself to the popup, which chooses between insert and update
        /// by the item's id.
        /// </summary>
        public async void ComandoVisualizarEvento(educturmadiagnosticobovinoculturacortepastagem item)
        {
            await NavigationService.NavigateAsync("DiagBoviCorte0317Caracterizacao_CadastrarPopupPage", new NavigationParameters { { "Pastagem", item } }, useModalNavigation: true);
        }

        public DelegateCommand AdicionarCommand { get; set; }
        /// <summary>
        /// The new record carries only the diagnostic id. The popup inserts it when its id is 0.
        /// </summary>
        public async void ComandoAdicionar()
        {
            await NavigationService.NavigateAsync("DiagBoviCorte0317Caracterizacao_CadastrarPopupPage", new NavigationParameters { { "Pastagem", new educturmadiagnosticobovinoculturacortepastagem() { diagnosticocorteid = DiagnosticoBovinoculturaCorte.diagnosticocorteid}}}, useModalNavigation: true);
        }



        #endregion

        #region Eventos

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (!parameters.ContainsKey("Popup"))
            {
                base.OnNavigatedTo(parameters);
            }

            // Runs even when the base arrival logic was skipped, so the list is rebuilt after the
            // popup saves or cancels.
            CarregarPastagens();
        }

        /// <summary>
        /// Filters all pasture records by diagnosticocorteid and assigns a new collection.
        /// SetProperty then raises one change notification for the whole list instead of updating
        /// items in place.
        /// </summary>
        public void CarregarPastagens()
        {
            Pastagens = RepositoryWrapper.DiagnosticoBovinoculturaCortePastagemRepository.ObterTodos().Where(c => c.diagnosticocorteid == DiagnosticoBovinoculturaCorte.diagnosticocorteid).ToObservableCollection();
        }


        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoBovinoculturaCorte.situacao_17 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            var valida = new NorviMex.Core.Service.EducTurma.Validacao.DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte);
            return valida.Validar17();
        }

        #endregion
    }
}
