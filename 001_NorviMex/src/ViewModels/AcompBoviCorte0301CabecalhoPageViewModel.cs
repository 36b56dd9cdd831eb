using NorviMex.Core.Models.Sqlite.Acompanhamento;
using NorviMex.Core.Models.ViewModel.AcompanhamentoViewModel.BovinoculturaCorteViewModel;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.ViewModels
{
    /// <summary>
    /// Header of one monthly herd follow-up (the acompbovcorteid in idparametro) with its category
    /// rows. The header is saved on leaving when it changed; a tapped category opens its movement
    /// page, and the list is reloaded on the way back.
    /// </summary>
    public class AcompBoviCorte0301CabecalhoPageViewModel : ViewModelBase
    {
        private educateracompanhamentomaisinovacao _acompanhamento;
        private int _acompbovcorteid;
        private string _chave;

        private string _Propriedade;
        private string _Proprietario;
        private int _ano;
        private int _mes;
        private string _sistemaproducao;
        private string _estudaSelected;
        private decimal? _tamanhototalpropriedade;
        private int? _areaprodutiva;
        private decimal? _coemensal;
        private decimal? _outrasreceitas;
        private List<MovimentacaoRebanhoViewModel> _MovimentacaoRebanho;

        public AcompBoviCorte0301CabecalhoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            Title = "Acompanhamento Bovinocultura de Corte";
            BtnVisualizarTopicosCommand = new DelegateCommand<MovimentacaoRebanhoViewModel>(ComandoVisualizarTopicos);
        }

        #region Campos
        public string Propriedade
        {
            get => _Propriedade;
            set => SetProperty(ref _Propriedade, value);
        }
        public string Proprietario
        {
            get => _Proprietario;
            set => SetProperty(ref _Proprietario, value);
        }
        public int ano
        {
            get => _ano;
            set => SetProperty(ref _ano, value);
        }
        public int mes
        {
            get => _mes;
            set => SetProperty(ref _mes, value);
        }
        public string sistemaproducao
        {
            get => _sistemaproducao;
            set => SetProperty(ref _sistemaproducao, value);
        }
        /// <summary>
        /// "SIM" or "NÃO" on the screen for isfazgestao; null while unanswered.
        /// </summary>
        public string estudaSelected
        {
            get => _estudaSelected;
            set => SetProperty(ref _estudaSelected, value);
        }
        public decimal? tamanhototalpropriedade
        {
            get => _tamanhototalpropriedade;
            set => SetProperty(ref _tamanhototalpropriedade, value);
        }
        public int? areaprodutiva
        {
            get => _areaprodutiva;
            set => SetProperty(ref _areaprodutiva, value);
        }
        public decimal? coemensal
        {
            get => _coemensal;
            set => SetProperty(ref _coemensal, value);
        }
        public decimal? outrasreceitas
        {
            get => _outrasreceitas;
            set => SetProperty(ref _outrasreceitas, value);
        }
        public List<MovimentacaoRebanhoViewModel> MovimentacaoRebanho
        {
            get => _MovimentacaoRebanho;
            set => SetProperty(ref _MovimentacaoRebanho, value);
        }
        #endregion

        public DelegateCommand<MovimentacaoRebanhoViewModel> BtnVisualizarTopicosCommand { get; }

        /// <summary>
        /// Opens the tapped category. Leaving this page saves the header first (OnNavigatedFrom), so
        /// the movement page reads the current header.
        /// </summary>
        public async void ComandoVisualizarTopicos(MovimentacaoRebanhoViewModel item)
        {
            await NavigationService.NavigateAsync("AcompBoviCorte0302MovimentacaoPage", new NavigationParameters { { "acompbovcortecategoriaid", item.acompbovcortecategoriaid } });
        }

        /// <summary>
        /// The Painel sends idparametro, and the movement page sends it again on its way back, after
        /// recalculating; the header and the category rows are reloaded on every arrival.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.ContainsKey("idparametro"))
                _acompbovcorteid = parameters["idparametro"].ToInt32();

            int acompbovcorteid = _acompbovcorteid;
            _acompanhamento = RepositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodos().Where(c => c.acompbovcorteid == acompbovcorteid).FirstOrDefault();
            // The MD5 of the JSON right after loading is kept to detect edits when leaving.
            _chave = _acompanhamento.ToJson().ToMd5();

            int educturmapessoapropriedadeid = _acompanhamento.educturmapessoapropriedadeid;
            var propriedade = RepositoryWrapper.PropriedadeRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid).FirstOrDefault();
            Propriedade = propriedade?.nomepropriedade;
            Proprietario = propriedade?.nomeprodutor;

            ano = _acompanhamento.ano;
            mes = _acompanhamento.mes;
            sistemaproducao = _acompanhamento.sistemaproducao;
            estudaSelected = _acompanhamento.isfazgestao == null ? null : _acompanhamento.isfazgestao.Value ? "SIM" : "NÃO";
            tamanhototalpropriedade = _acompanhamento.tamanhototalpropriedade;
            areaprodutiva = _acompanhamento.areaprodutiva;
            coemensal = _acompanhamento.coemensal;
            outrasreceitas = _acompanhamento.outrasreceitas;

            // One row per category of this month, in category order (F 0 a 12 M first).
            MovimentacaoRebanho = RepositoryWrapper.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodos().Where(c => c.acompbovcorteid == acompbovcorteid).ToList()
                .Select(c => new MovimentacaoRebanhoViewModel(c)).OrderBy(c => c.educdominioidcategoria).ToList();
        }

        /// <summary>
        /// Copies the screen back into the header and saves it only when its contents changed,
        /// flagging it for the next synchronisation.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            _acompanhamento.sistemaproducao = sistemaproducao;
            _acompanhamento.isfazgestao = estudaSelected == null ? null : estudaSelected == "SIM";
            _acompanhamento.tamanhototalpropriedade = tamanhototalpropriedade;
            _acompanhamento.areaprodutiva = areaprodutiva;
            _acompanhamento.coemensal = coemensal;
            _acompanhamento.outrasreceitas = outrasreceitas;

            if (_acompanhamento.ToJson().ToMd5() != _chave)
            {
                _acompanhamento.ispendenteparasincronizar = true;
                _acompanhamento.auditoriadatahora = DateTime.Now;
                _acompanhamento.auditoriausuarioid = Pessoa.UsuarioId;
                RepositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.Alterar(_acompanhamento);
            }

            // Lets the Painel re-select the follow-up programme when this page is closed.
            parameters.Add("Programa", "ACOMPANHAMENTO BOVINOCULTURA DE CORTE");
            base.OnNavigatedFrom(parameters);
        }
    }
}
