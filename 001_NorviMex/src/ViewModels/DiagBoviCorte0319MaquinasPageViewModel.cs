/*
 * Lists the machine records that belong to the open DiagnosticoBovinoculturaCorte and opens a
 * modal cadastrar popup to add one or edit one. Each arrival on the page reloads the list from the
 * repository. A return from the popup carries a "Popup" parameter; that return skips the base
 * navigation handling but still reloads, so the list shows whatever the popup saved. Leaving the
 * page stores CalculaSituacao in situacao_19, and Preenchimentos takes its flags from Validar19 of
 * the validation service.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0319MaquinasPageViewModel : DiagnosticoBovCorteViewModelGenerico
    {
        private ObservableCollection<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> _Benfeitorias;
        public ObservableCollection<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> Benfeitorias
        {
            get { return _Benfeitorias; }
            set { SetProperty(ref _Benfeitorias, value); }
        }

        public DiagBoviCorte0319MaquinasPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            // The typed command receives the tapped list item as its parameter.
            BtnVisualizarEventoCommand = new DelegateCommand<educturmadiagnosticobovinoculturacortebenfeitoriamaquina>(ComandoVisualizarEvento);

            BtnAdicionarCommand = new DelegateCommand(ComandoAdicionar);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Returns from the popup carry the "Popup" key; they skip the base handling and only
            // reload the list below.
            if (!parameters.ContainsKey("Popup"))
                base.OnNavigatedTo(parameters);

            // Reloaded on every arrival and keeps only records whose diagnosticocorteid matches
            // the open diagnostic, so a record saved in the popup shows up on return.
            Benfeitorias = RepositoryWrapper.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository
                .ObterTodosMaquinas()
                .Where(c => c.diagnosticocorteid == DiagnosticoBovinoculturaCorte.diagnosticocorteid)
                .ToObservableCollection();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Stored before the base call, so the base handler sees the updated status.
            DiagnosticoBovinoculturaCorte.situacao_19 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public DelegateCommand BtnAdicionarCommand { get; set; }
        public async void ComandoAdicionar()
        {
            // The new record is already linked to this diagnostic and its id is left unset, so the
            // popup's save takes the insert branch; the true argument opens the popup modally.
            await NavigationService.NavigateAsync("DiagBoviCorte0319Maquinas_CadastrarPopupPage", new NavigationParameters()
            {
                { "Maquinas" , new educturmadiagnosticobovinoculturacortebenfeitoriamaquina() { diagnosticocorteid = DiagnosticoBovinoculturaCorte.diagnosticocorteid } }
            }, true);
        }

        public DelegateCommand<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> BtnVisualizarEventoCommand { get; set; }
        public async void ComandoVisualizarEvento(educturmadiagnosticobovinoculturacortebenfeitoriamaquina item)
        {
            // Passes the tapped record itself, which is a reference type (the popup reads it with
            // as), so edits made in the popup act on this same instance.
            await NavigationService.NavigateAsync("DiagBoviCorte0319Maquinas_CadastrarPopupPage", new NavigationParameters()
            {
                { "Maquinas" , item }
            }, true);
        }

        public override bool[] Preenchimentos()
        {
            // A new validator is built over the current diagnostic on every call, so the flags
            // reflect its present values.
            var validacao = new DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte);
            return validacao.Validar19();
        }
    }
}
