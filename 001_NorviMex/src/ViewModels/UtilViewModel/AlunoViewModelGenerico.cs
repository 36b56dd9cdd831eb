/*
 * Serves as the base for pages that edit one EventoPessoa record whose assessment is split into
 * three sections. On arrival it takes the record from the "EventoPessoa" parameter and sets
 * IsEdicao from the student id. On departure it derives isiniciado and isfinalizado from the three
 * section states, strips masks and inserts or updates the record. It then passes the record back
 * with an "AtualizarAlunos" flag. Subclasses supply Preenchimentos, which CalculaSituacao turns
 * into a section state.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Models.Enums;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.ViewModels.UtilViewModel
{
    public abstract class AlunoViewModelGenerico : ViewModelBase
    {
        private bool _IsEdicao;
        protected readonly IPageDialogService _pageDialogService;
        private EventoPessoa _EventoPessoa;

        public bool IsEdicao
        {
            get { return _IsEdicao; }
            set { SetProperty(ref _IsEdicao, value); }
        }

        public EventoPessoa EventoPessoa
        {
            get { return _EventoPessoa; }
            set { SetProperty(ref _EventoPessoa, value); }
        }

        /// <summary>
        /// Shared choice lists for pickers. In the three-way list, the "Não se aplica" option uses
        /// its display text as its value.
        /// </summary>
        public List<CboStrViewModel> SimNaoLista { get; set; } = new List<CboStrViewModel>
        {
             new CboStrViewModel("S", "Sim"),
             new CboStrViewModel("N", "Não"),
        };

        public List<CboViewModel> SimNaoNumeralLista { get; set; } = new List<CboViewModel>
        {
             new CboViewModel(1, "Sim"),
             new CboViewModel(0, "Não"),
        };

        public List<CboStrViewModel> SimNaoNaoSeAplicaLista { get; set; } = new List<CboStrViewModel>
        {
            new CboStrViewModel("Não se aplica", "Não se aplica"),
            new CboStrViewModel("S", "Sim"),
            new CboStrViewModel("N", "Não"),
        };

        public List<string> SimNaoNaoSeAplicaListaCompleto { get; set; } = new List<string>()
        {
            "Não se aplica",
            "Sim",
            "Não"
        };

        public AlunoViewModelGenerico(INavigationService navigationService
            , IPageDialogService pageDialogService) : base(navigationService)
        {
            this._pageDialogService = pageDialogService;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The caller must pass an EventoPessoa. The next line dereferences it.
            EventoPessoa = parameters["EventoPessoa"] as EventoPessoa;
            // IsEdicao is true when pessoaidaluno is null or 0, and false for any other id.
            IsEdicao = EventoPessoa.pessoaidaluno == null || EventoPessoa.pessoaidaluno == 0;
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {

            // Status of the three assessment sections; each counts as filled only in the
            // Completo state.
            bool[] preenchimentos = new bool[]
            {
               EventoPessoa.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo
              ,EventoPessoa.situacao_02 == SituacaoPreenchimentoDiagnosticoEnum.Completo
              ,EventoPessoa.situacao_03 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            };

            // Started requires section 01 to be Completo, which already makes Any true. With 01
            // Completo and the others Parcial, the record is started but not finished. With 01
            // Parcial and 02 Completo, it is not started.
            EventoPessoa.isiniciado = preenchimentos.Any(c => c) && EventoPessoa.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo;
            // Finished only when all three sections are Completo.
            EventoPessoa.isfinalizado = preenchimentos.All(c => c);

            EventoPessoa.cpfcnpj = EventoPessoa.cpfcnpj.RemoveMascara();
            EventoPessoa.cep = EventoPessoa.cep.RemoveMascara();

            //Cadastra do diagnóstico
            if (EventoPessoa.eventopessoaid == 0)
            {
                RepositoryWrapper.EventoPessoaRepository.Incluir(EventoPessoa);
            }
            else
            {
                RepositoryWrapper.EventoPessoaRepository.Alterar(EventoPessoa);
            }

            // These parameters go back to the previous page, which receives the saved record and a
            // flag to reload its list.
            parameters.Add("AtualizarAlunos", true);
            parameters.Add("EventoPessoa", EventoPessoa);

            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Turns the subclass's checks into a state. For example, [true, false, true] gives Parcial
        /// and [false, false] gives Pendente. An empty array gives Completo, because All is true on
        /// an empty sequence.
        /// </summary>
        protected SituacaoPreenchimentoDiagnosticoEnum CalculaSituacao()
        {
            bool[] preenchimentos = Preenchimentos();

            if (preenchimentos.All(c => c))
                return SituacaoPreenchimentoDiagnosticoEnum.Completo;
            else if (preenchimentos.Any(c => c))
                return SituacaoPreenchimentoDiagnosticoEnum.Parcial;
            else
                return SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        }
        /// <summary>
        /// Each subclass returns one flag per required item of its section. True means the item is
        /// filled.
        /// </summary>
        abstract public bool[] Preenchimentos();
    }
}
