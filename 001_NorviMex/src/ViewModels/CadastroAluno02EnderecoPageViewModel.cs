/*
 * Drives the address step of the same registration flow. Two picker-bound properties store a state
 * code and a municipality Id into the shared EventoPessoa. OnNavigatedTo restores both selections
 * from what EventoPessoa already holds. The two pickers are independent: choosing a state does not
 * filter or change the municipality list. The next button navigates without any check, passing
 * EventoPessoa on to the labour-ministry page. Leaving records CalculaSituacao's result in
 * situacao_02.
 */
using NorviMex.Core.Models.DTO;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class CadastroAluno02EnderecoPageViewModel : AlunoViewModelGenerico
    {
        /// <summary>
        /// The same state codes as the first step's list, with Id equal to label. The selection is
        /// kept in EventoPessoa.uf.
        /// </summary>
        public List<CboStrViewModel> UfsLista { get; set; } = new List<CboStrViewModel>
        {
            new CboStrViewModel("AC", "AC"),
            new CboStrViewModel("AL", "AL"),
            new CboStrViewModel("AP", "AP"),
            new CboStrViewModel("AM", "AM"),
            new CboStrViewModel("BA", "BA"),
            new CboStrViewModel("CE", "CE"),
            new CboStrViewModel("DF", "DF"),
            new CboStrViewModel("ES", "ES"),
            new CboStrViewModel("GO", "GO"),
            new CboStrViewModel("MA", "MA"),
            new CboStrViewModel("MT", "MT"),
            new CboStrViewModel("MS", "MS"),
            new CboStrViewModel("MG", "MG"),
            new CboStrViewModel("PA", "PA"),
            new CboStrViewModel("PB", "PB"),
            new CboStrViewModel("PR", "PR"),
            new CboStrViewModel("PE", "PE"),
            new CboStrViewModel("PI", "PI"),
            new CboStrViewModel("RJ", "RJ"),
            new CboStrViewModel("RN", "RN"),
            new CboStrViewModel("RS", "RS"),
            new CboStrViewModel("RO", "RO"),
            new CboStrViewModel("RR", "RR"),
            new CboStrViewModel("SC", "SC"),
            new CboStrViewModel("SP", "SP"),
            new CboStrViewModel("SE", "SE"),
            new CboStrViewModel("TO", "TO")
        };

        /// <summary>
        /// Entries are ordered by name, not by Id. The item with Id 10000 sits in alphabetical
        /// position among Ids 1 to 78. Lookups match on Id, so list position has no effect on which
        /// item is restored.
        /// </summary>
        public List<CboViewModel> MunicipiosLista { get; set; } = new List<CboViewModel>
        {
            new CboViewModel(1,"AGUA CLARA"),
            new CboViewModel(2,"ALCINOPOLIS"),
            new CboViewModel(3,"AMAMBAI"),
            new CboViewModel(4,"ANASTACIO"),
            new CboViewModel(5,"ANAURILANDIA"),
            new CboViewModel(6,"ANGELICA"),
            new CboViewModel(7,"ANTONIO JOAO"),
            new CboViewModel(8,"APARECIDA DO TABOADO"),
            new CboViewModel(9,"AQUIDAUANA"),
            new CboViewModel(10,"ARAL MOREIRA"),
            new CboViewModel(11,"BANDEIRANTES"),
            new CboViewModel(12,"BATAGUASSU"),
            new CboViewModel(13,"BATAYPORA"),
            new CboViewModel(14,"BELA VISTA"),
            new CboViewModel(15,"BODOQUENA"),
            new CboViewModel(16,"BONITO"),
            new CboViewModel(17,"BRASILANDIA"),
            new CboViewModel(18,"CAARAPO"),
            new CboViewModel(19,"CAMAPUA"),
            new CboViewModel(20,"CAMPO GRANDE"),
            new CboViewModel(21,"CARACOL"),
            new CboViewModel(22,"CASSILANDIA"),
            new CboViewModel(23,"CHAPADAO DO SUL"),
            new CboViewModel(24,"CORGUINHO"),
            new CboViewModel(25,"CORONEL SAPUCAIA"),
            new CboViewModel(26,"CORUMBA"),
            new CboViewModel(27,"COSTA RICA"),
            new CboViewModel(28,"COXIM"),
            new CboViewModel(29,"DEODAPOLIS"),
            new CboViewModel(30,"DOIS IRMAOS DO BURITI"),
            new CboViewModel(31,"DOURADINA"),
            new CboViewModel(32,"DOURADOS"),
            new CboViewModel(33,"ELDORADO"),
            new CboViewModel(34,"FATIMA DO SUL"),
            new CboViewModel(35,"FIGUEIRAO"),
            new CboViewModel(36,"GLORIA DE DOURADOS"),
            new CboViewModel(37,"GUIA LOPES DA LAGUNA"),
            new CboViewModel(38,"IGUATEMI"),
            new CboViewModel(39,"INOCENCIA"),
            new CboViewModel(40,"ITAPORA"),
            new CboViewModel(41,"ITAQUIRAI"),
            new CboViewModel(42,"IVINHEMA"),
            new CboViewModel(43,"JAPORA"),
            new CboViewModel(44,"JARAGUARI"),
            new CboViewModel(45,"JARDIM"),
            new CboViewModel(46,"JATEI"),
            new CboViewModel(47,"JUTI"),
            new CboViewModel(48,"LADARIO"),
            new CboViewModel(49,"LAGUNA CARAPA"),
            new CboViewModel(50,"MARACAJU"),
            new CboViewModel(51,"MIRANDA"),
            new CboViewModel(52,"MUNDO NOVO"),
            new CboViewModel(53,"NAVIRAI"),
            new CboViewModel(54,"NIOAQUE"),
            new CboViewModel(55,"NOVA ALVORADA DO SUL"),
            new CboViewModel(56,"NOVA ANDRADINA"),
            new CboViewModel(57,"NOVO HORIZONTE DO SUL"),
            new CboViewModel(10000,"PARAISO DAS AGUAS"),
            new CboViewModel(58,"PARANAIBA"),
            new CboViewModel(59,"PARANHOS"),
            new CboViewModel(60,"PEDRO GOMES"),
            new CboViewModel(61,"PONTA PORA"),
            new CboViewModel(62,"PORTO MURTINHO"),
            new CboViewModel(63,"RIBAS DO RIO PARDO"),
            new CboViewModel(64,"RIO BRILHANTE"),
            new CboViewModel(65,"RIO NEGRO"),
            new CboViewModel(66,"RIO VERDE DE MATO GROSSO"),
            new CboViewModel(67,"ROCHEDO"),
            new CboViewModel(68,"SANTA RITA DO PARDO"),
            new CboViewModel(69,"SAO GABRIEL DO OESTE"),
            new CboViewModel(70,"SELVIRIA"),
            new CboViewModel(71,"SETE QUEDAS"),
            new CboViewModel(72,"SIDROLANDIA"),
            new CboViewModel(73,"SONORA"),
            new CboViewModel(74,"TACURU"),
            new CboViewModel(75,"TAQUARUSSU"),
            new CboViewModel(76,"TERENOS"),
            new CboViewModel(77,"TRES LAGOAS"),
            new CboViewModel(78,"VICENTINA"),


        };
        CboStrViewModel _ufsSelected;
        /// <summary>
        /// Setting the state only updates EventoPessoa.uf. municipioidSelected keeps its value
        /// whatever state is picked.
        /// </summary>
        public CboStrViewModel ufsSelected
        {
            get { return _ufsSelected; }
            set
            {
                _ufsSelected = value;
                EventoPessoa.uf = value?.Id;


                RaisePropertyChanged();
            }
        }

        CboViewModel _municipioidSelected;
        /// <summary>
        /// Stores only the Id. For example, choosing CAMPO GRANDE stores 20, and a null selection
        /// stores null.
        /// </summary>
        public CboViewModel municipioidSelected
        {
            get { return _municipioidSelected; }
            set
            {
                _municipioidSelected = value;
                EventoPessoa.municipioid = value?.Id;
                RaisePropertyChanged();
            }
        }



        public CadastroAluno02EnderecoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            BtnProximoCommand = new DelegateCommand(async () => await ProximoCommand());
        }

        public DelegateCommand BtnProximoCommand { get; set; }
        /// <summary>
        /// No validation runs here, unlike the first step. Navigation always proceeds, carrying the
        /// current EventoPessoa under the "EventoPessoa" key.
        /// </summary>
        public async Task ProximoCommand()
        {
            
            await NavigationService.NavigateAsync("CadastroAluno03MinisteriodoTrabalhoPage", new NavigationParameters  {{ "EventoPessoa", EventoPessoa }});
        }

        /// <summary>
        /// Runs after the base handler. Because the setters write back value?.Id, a stored uf or
        /// municipioid absent from its list becomes null. With a stored municipioid of 10000,
        /// SingleOrDefault finds PARAISO DAS AGUAS.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);


            ufsSelected = UfsLista.SingleOrDefault(c => c.Id == EventoPessoa.uf);
            municipioidSelected = MunicipiosLista.SingleOrDefault(c => c.Id == (EventoPessoa.municipioid));



        }

        /// <summary>
        /// The status is written into situacao_02 before the base handler runs.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            EventoPessoa.situacao_02 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }


        /// <summary>
        /// Returns a single true, so a check that every entry is true always passes for this page,
        /// whatever address data was entered.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            bool[] bPreenchidos = new bool[]
            {
                true
            };

            return bPreenchidos;
        }
    }
}
