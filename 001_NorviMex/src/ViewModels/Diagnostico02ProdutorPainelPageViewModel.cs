/*
 * Drives the panel that lists a producer's diagnosis areas, grouped by program. The first
 * navigation reads the DiagnosticoPoco parameter, loads the programs for its
 * educturmapessoapropriedadeid and selects the first one. Each program selection builds a new
 * ListarItensDoDiagnosticoService and refills Areas from it. Later navigations only switch program
 * from a "Programa" parameter. Tapping an area opens its own page. The refresh command downloads
 * the server copy of the diagnosis and relists the areas, so it needs a program to be selected
 * first, because that is where the list service is created.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Poco;
using NorviMex.Core.Service.EducTurma;
using NorviMex.Core.Service.EducTurma.EducTurmaDoServidorParaApp;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.ViewModels
{
    public class Diagnostico02ProdutorPainelPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Rebuilt by AtualizarListaItensDiagnostico on every program change or sync; bound as the
        /// panel's list.
        /// </summary>
        private ObservableCollection<DiagnosticoAreaPoco> _Areas;
        private DiagnosticoPoco _diagnosticoPoco;
        private readonly IPageDialogService _pageDialogService;
        /// <summary>
        /// Created only in the ProgramaSelected setter; until then it is null, and both the refresh
        /// command and AtualizarListaItensDiagnostico depend on it.
        /// </summary>
        private ListarItensDoDiagnosticoService listarItensDoDiagnosticoService;
        private ObservableCollection<AppMenuItem> _Programas;
        private AppMenuItem _ProgramaSelected;

        public ObservableCollection<DiagnosticoAreaPoco> Areas
        {
            get { return _Areas; }
            set { SetProperty(ref _Areas, value); }
        }

        public DiagnosticoPoco Diagnostico
        {
            get { return _diagnosticoPoco; }
            set { SetProperty(ref _diagnosticoPoco, value); }
        }

        public Diagnostico02ProdutorPainelPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            _pageDialogService = pageDialogService;
            Title = "Acompanhamento e Diagnósticos";

            VisualizarCommand = new DelegateCommand<DiagnosticoAreaPoco>(ComandoVisualizar);
            BtnVisualizarTopicosCommand = new DelegateCommand<AppMenuItem>(ComandoVisualizarTopicos);
            AtualizarDiagnosticoCommand = new DelegateCommand(async () => await ComandoAtualizarDiagnosticoAsync());
        }

        #region ---- VISUALIZAR -----
        public DelegateCommand<DiagnosticoAreaPoco> VisualizarCommand { get; set; }

        /// <summary>
        /// Always forwards the current Diagnostico. It adds exactly one key that identifies what to
        /// open, and the target page name comes from the item itself.
        /// </summary>
        public async void ComandoVisualizar(DiagnosticoAreaPoco item)
        {
            var navParams = new NavigationParameters { { "DiagnosticoPoco", Diagnostico } };

            // Areas without an idparametro are opened by the property link id; areas with one are
            // opened by that parameter id instead.
            if (!item.idparametro.HasValue)
            {
                navParams.Add("educturmapessoapropriedadeid", _diagnosticoPoco.educturmapessoapropriedadeid);
            }
            else
            {
                navParams.Add("idparametro", item.idparametro);
            }

            await NavigationService.NavigateAsync(item.Page, navParams);
        }
        #endregion

        #region ---- ATUALIZAR ----

        public DelegateCommand AtualizarDiagnosticoCommand { get; set; }
        public async Task ComandoAtualizarDiagnosticoAsync()
        {
            // Answering "Não" returns without touching anything; only "Sim" replaces the local
            // copy.
            if (await _pageDialogService.DisplayAlertAsync("Deseja realmente baixar o diagnóstico salvo no sistema. ", "Ao clicar em \"Sim\" o diagnóstico atual cadastrado neste aparelho será perdido.", "Sim", "Não"))
            {
                // The loading scope covers the download, the relisting and any error alert, and is
                // disposed when the block exits.
                using (Utils.Loading())
                {
                    try
                    {
                        // Sends the id of the diagnosis currently listed, taken from the list
                        // service, so the sync replaces the same diagnosis the panel shows.
                        var sincronizarDiagnosticoService = new SincronizarDiagnosticosDoServidorParaAppService(await RepositoryRestfulWrapper, RepositoryWrapper, Pessoa.UsuarioId, Diagnostico.educturmapessoapropriedadeid)
                        {
                            iddodiagnostico = listarItensDoDiagnosticoService.iddodiagnostico
                        };

                        // Syncs only the selected program, by its description, then relists from
                        // local storage so Areas shows the downloaded data.
                        await sincronizarDiagnosticoService.SincronizarAsync(ProgramaSelected.Descricao);
                        AtualizarListaItensDiagnostico();
                    }
                    catch (Exception)
                    {
                        // Any exception, from the sync or the relisting, ends here; Areas keeps
                        // its previous contents.
                        await _pageDialogService.DisplayAlertAsync("Erro ao obter obter o diagnóstico selecionado", "Verifique sua conexão com a internet ou tente novamente mais tarde.", "Ok");
                    };
                }
            }
        }

        #endregion


        #region PROGRAMA

        public ObservableCollection<AppMenuItem> Programas
        {
            get { return _Programas; }
            set { SetProperty(ref _Programas, value); }
        }
        /// <summary>
        /// Side effects run on every assignment, even of the same item, so re-selecting a program
        /// rebuilds the service and reloads its areas.
        /// </summary>
        public AppMenuItem ProgramaSelected
        {
            get { return _ProgramaSelected; }
            set
            {
                SetProperty(ref _ProgramaSelected, value);
                // Needs Diagnostico and Pessoa already set, which OnNavigatedTo guarantees by
                // assigning Diagnostico before the first selection.
                listarItensDoDiagnosticoService = new ListarItensDoDiagnosticoService(RepositoryWrapper, Pessoa.UsuarioId, Diagnostico.educturmapessoapropriedadeid);
                AtualizarListaItensDiagnostico();
            }
        }

        #endregion

        #region -- BtnVisualizarTopicosCommand --
        public DelegateCommand<AppMenuItem> BtnVisualizarTopicosCommand { get; set; }

        /// <summary>
        /// Routes the tapped program through the ProgramaSelected setter so the service rebuild and
        /// relisting happen.
        /// </summary>
        public void ComandoVisualizarTopicos(AppMenuItem item)
        {
            ProgramaSelected = item;
        }
        #endregion

        public void AtualizarListaItensDiagnostico()
        {
            var listaItens = listarItensDoDiagnosticoService.ListarItens(ProgramaSelected.Descricao);
            Areas = listaItens.ToObservableCollection();
        }

        /// <summary>
        /// Programas is null only before the first load, so that branch runs once per view model;
        /// afterwards only a "Programa" parameter has any effect.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (Programas == null)
            {
                if (parameters.ContainsKey("DiagnosticoPoco"))
                {
                    Diagnostico = parameters["DiagnosticoPoco"] as DiagnosticoPoco;
                }

                List<AppMenuItem> programas = RepositoryWrapper.PropriedadeRepository.ObterProgramasParaDiagnostico(Diagnostico.educturmapessoapropriedadeid);
                Programas = programas.ToObservableCollection();
                // Opens on the first program returned; an empty list makes this index throw.
                ProgramaSelected = Programas[0];
                return;
            }
            if (parameters.ContainsKey("Programa"))
            {
                var parametroPrograma = parameters["Programa"].ToString();
                // Default match is the first program whose description contains the parameter
                // text.
                var programa = Programas.FirstOrDefault(c => c.Descricao.Contains(parametroPrograma));

                // "GRANJA PLUS" and "AVICULTURA" are treated alike. For example, with programs
                // ["DIAGNÓSTICO PADRÃO", "AVICULTURA CORTE"], either value selects "AVICULTURA
                // CORTE"; a program named exactly "GRANJA PLUS" also matches.
                switch (parametroPrograma)
                {
                    case "GRANJA PLUS":
                    case "AVICULTURA":
                        programa = Programas.FirstOrDefault(c => c.Descricao.Contains("AVICULTURA") || c.Descricao == "GRANJA PLUS");
                        break;
                }
                if (programa == null)
                {
                    // With no match, it falls back to the program named exactly "DIAGNÓSTICO
                    // PADRÃO"; Single throws if there is none or more than one.
                    ProgramaSelected = Programas.Single(c => c.Descricao == "DIAGNÓSTICO PADRÃO");
                }
                else
                {
                    ProgramaSelected = programa;
                }
            }
        }
    }
}
