/*
 * Holds the employment-ministry step of a student's registration. Five fixed option lists feed
 * pickers, and each picker's selected item writes its numeric Id into the shared EventoPessoa
 * record inherited from AlunoViewModelGenerico. On arrival, the selections are rebuilt from the
 * ids already stored in that record, so an existing student shows its earlier answers. On leaving,
 * the step's completion state is written to situacao_03. The save button shows a toast and
 * navigates back.
 */
using NorviMex.Core;
using NorviMex.Core.Models.DTO;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.ViewModels
{
    public class CadastroAluno03MinisteriodoTrabalhoPageViewModel : AlunoViewModelGenerico
    {
        /// <summary>
        /// Options are matched by Id and never by position, so the Id is what gets stored and the
        /// gaps in a list (no 8 here) do not shift anything. Ids must stay unique within a list
        /// because OnNavigatedTo looks them up with SingleOrDefault, which throws on duplicates.
        /// </summary>
        public List<CboViewModel> EscolaridadeLista { get; set; } = new List<CboViewModel>
        {
            new CboViewModel(1 , "SEM ESCOLARIDADE"),
            new CboViewModel(2 , "ENSINO FUNDAMENTAL INCOMPLETO"),
            new CboViewModel(3 , "ENSINO FUNDAMENTAL COMPLETO"),
            new CboViewModel(4 , "ENSINO MÉDIO / TÉCNICO INCOMPLETO"),
            new CboViewModel(5 , "ENSINO MÉDIO / TÉCNICO COMPLETO"),
            new CboViewModel(6 , "ENSINO SUPERIOR INCOMPLETO"),
            new CboViewModel(7 , "ENSINO SUPERIOR COMPLETO"),
            new CboViewModel(9 , "PÓS-GRADUAÇÃO COMPLETA"),
            new CboViewModel(10, "MESTRADO"),
            new CboViewModel(11, "DOUTORADO"),
            new CboViewModel(12, "PÓS-GRADUAÇÃO INCOMPLETA"),
            new CboViewModel(13, "NÃO DECLARADA")
        };

        public List<CboViewModel> RacaCorLista { get; set; } = new List<CboViewModel>
        {
            new CboViewModel(1 , "BRANCA" ),
            new CboViewModel(2 , "PRETA" ),
            new CboViewModel(3 , "PARDA"),
            new CboViewModel(4 , "AMARELA"),
            new CboViewModel(5 , "INDÍGENA"),
            new CboViewModel(6 , "NÃO DECLARADO")
        };

        public List<CboViewModel> SituacaoParticipanteLista { get; set; } = new List<CboViewModel>
        {
            new CboViewModel(1 , "DESEMPREGADO"),
            new CboViewModel(2 , "TRABALHADOR/EMPREGADO PERMANENTE"),
            new CboViewModel(3 , "AUTÔNOMO/PROFISSIONAL LIBERAL"),
            new CboViewModel(5 , "PRODUTOR EMPREGADOR"),
            new CboViewModel(6 , "COOPERADO/ASSOCIADO"),
            new CboViewModel(7 , "APOSENTADO/PENSIONISTA"),
            new CboViewModel(8 , "NÃO DECLARADA"),
            new CboViewModel(9 , "PRESTADOR DE SERVIÇOS"),
            new CboViewModel(10 , "PRODUTOR ARRENDATÁRIO"),
            new CboViewModel(11 , "FAMÍLIA DE PRODUTOR RURAL"),
            new CboViewModel(12 , "FAMÍLIA DE TRABALHADOR RURAL"),
            new CboViewModel(13 , "TRABALHADOR/EMPREGADO TEMPORÁRIO"),
            new CboViewModel(14 , "PRODUTOR EM REGIME DE AGRICULTURA FAMILIAR"),
            new CboViewModel(15 , "OUTROS")
        };

        /// <summary>
        /// Screen order follows list order, so the lowest band (Id 7) appears last while its stored
        /// value is still 7.
        /// </summary>
        public List<CboViewModel> RendaFamiliarLista { get; set; } = new List<CboViewModel>
        {
            new CboViewModel(1 , "MAIS DE 1/2 ATÉ 1 SALÁRIO MÍNIMOS"),
            new CboViewModel(2 , "ACIMA DE 1 A 3 SALÁRIOS MÍNIMOS"),
            new CboViewModel(3 , "ACIMA DE 3 A 5 SALÁRIOS MÍNIMOS"),
            new CboViewModel(4 , "ACIMA DE 5 A 10 SALÁRIOS MÍNIMOS"),
            new CboViewModel(5 , "ACIMA DE 10 SALÁRIOS MÍNIMOS"),
            new CboViewModel(6 , "NÃO DECLARADO"),
            new CboViewModel(7 , "ATÉ 1/2 SALÁRIO MÍNIMO")
        };

        /// <summary>
        /// The same Id-matching rule applies here, with several gaps between the Ids.
        /// </summary>
        public List<CboViewModel> PortadorDeficienciaLista { get; set; } = new List<CboViewModel>
        {
            new CboViewModel(1 , "NÃO POSSUI"),
            new CboViewModel(5 , "DIFICIÊNCIA MÚLTIPLA"),
            new CboViewModel(7 , "NÃO DECLARADA"),
            new CboViewModel(8 , "DEFICIÊNCIA VISUAL PARCIAL"),
            new CboViewModel(9 , "DEFICIÊNCIA VISUAL TOTAL"),
            new CboViewModel(10, "DEFICIÊNCIA AUDITIVA PARCIAL"),
            new CboViewModel(11, "DEFICIÊNCIA AUDITIVA TOTAL"),
            new CboViewModel(12, "DEFICIÊNCIA FÍSICA COM MENOR COMPROMETIMENTO"),
            new CboViewModel(13, "DEFICIÊNCIA FÍSICA COM MAIOR COMPROMETIMENTO"),
            new CboViewModel(14, "DEFICIÊNCIA INTELECTUAL"),
            new CboViewModel(16, "ALTAS HABILIDADES")
        };

        public CadastroAluno03MinisteriodoTrabalhoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
            // The async save is wrapped in a lambda because DelegateCommand takes a synchronous
            // Action.
            BtnSalvarCommand = new DelegateCommand(async () => await SalvarCommand());
        }

        /// <summary>
        /// Each ...Selected property is a picker binding. Setting it stores the chosen option's Id
        /// on EventoPessoa, or null when the selection is cleared, then raises change notification.
        /// </summary>
        public CboViewModel admescolaridadeidSelected
        {
            get => _admescolaridadeidSelected;
            set
            {
                _admescolaridadeidSelected = value;
                EventoPessoa.admescolaridadeid = value?.Id;
                RaisePropertyChanged(nameof(admescolaridadeidSelected));
            }
        }

        CboViewModel _admescolaridadeidSelected;

        public CboViewModel admetniaidSelected
        {
            get => _admetniaidSelected;
            set
            {
                _admetniaidSelected = value;
                EventoPessoa.admetniaid = value?.Id;
                RaisePropertyChanged(nameof(admetniaidSelected));
            }
        }

        CboViewModel _admetniaidSelected;

        public CboViewModel admsituacaotrabalhoidSelected
        {
            get => _admsituacaotrabalhoidSelected;
            set
            {
                _admsituacaotrabalhoidSelected = value;
                EventoPessoa.admsituacaotrabalhoid = value?.Id;
                RaisePropertyChanged(nameof(admsituacaotrabalhoidSelected));
            }
        }

        CboViewModel _admsituacaotrabalhoidSelected;

        public CboViewModel admrendafamiliaridSelected
        {
            get => _admrendafamiliaridSelected;
            set
            {
                _admrendafamiliaridSelected = value;
                EventoPessoa.admrendafamiliarid = value?.Id;
                RaisePropertyChanged(nameof(admrendafamiliaridSelected));
            }
        }

        CboViewModel _admrendafamiliaridSelected;

        public CboViewModel admportadordeficienciaidSelected
        {
            get => _admportadordeficienciaidSelected;
            set
            {
                _admportadordeficienciaidSelected = value;
                EventoPessoa.admportadordeficienciaid = value?.Id;
                RaisePropertyChanged(nameof(admportadordeficienciaidSelected));
            }
        }

        CboViewModel _admportadordeficienciaidSelected;



        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The lookups below read EventoPessoa after the base call, so anything the base does
            // to that record on arrival is already reflected.
            base.OnNavigatedTo(parameters);

            // Assigning through the setters also writes back. A stored id found in the list is
            // rewritten unchanged. A null or unknown id, e.g. admescolaridadeid 8 (absent from
            // EscolaridadeLista), yields a null selection and sets the field to null.
            admescolaridadeidSelected       = EscolaridadeLista.SingleOrDefault(c => c.Id == EventoPessoa.admescolaridadeid);
            admetniaidSelected              = RacaCorLista.SingleOrDefault(c => c.Id == EventoPessoa.admetniaid);
            admsituacaotrabalhoidSelected   = SituacaoParticipanteLista.SingleOrDefault(c => c.Id == EventoPessoa.admsituacaotrabalhoid);
            admrendafamiliaridSelected      = RendaFamiliarLista.SingleOrDefault(c => c.Id == EventoPessoa.admrendafamiliarid);
            admportadordeficienciaidSelected= PortadorDeficienciaLista.SingleOrDefault(c => c.Id == EventoPessoa.admportadordeficienciaid);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is computed before base.OnNavigatedFrom, so it is already on the record
            // when the base handling runs. This happens on any navigation away, not only after
            // pressing save.
            EventoPessoa.situacao_03 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Only one flag is returned: admetniaid is this step's sole required answer, and the other
        /// four pickers are left out.
        /// </summary>
        public override bool[] Preenchimentos() => new bool[]
        {
            EventoPessoa.admetniaid != null
        };

        #region Command

        public DelegateCommand BtnSalvarCommand { set; get; }

        public async Task SalvarCommand()
        {
            // Nothing is written here because the answers were already put on EventoPessoa by the
            // setters.
            Acr.UserDialogs.UserDialogs.Instance.Toast("Cadastro realizado com sucesso!", System.TimeSpan.FromSeconds(3));
            // Each "../" in the Prism URI goes back one page, so this leaves three pages behind.
            await NavigationService.NavigateAsync("../../../");
        }

        #endregion
    }
}
