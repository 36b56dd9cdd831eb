/*
 * Drives the first step of a registration form. Each picker-bound property keeps its selected list
 * item and copies that item's Id, or the raw nationality text, into the EventoPessoa object
 * inherited from AlunoViewModelGenerico. On arrival, OnNavigatedTo rebuilds every selection from
 * the values already in EventoPessoa, so earlier choices show again. The next button requires
 * name, birth date and sex, checked through Preenchimentos, before it hands the same EventoPessoa
 * to the address page. Leaving the page stores CalculaSituacao's result in situacao_01.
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
    public class CadastroAluno01InformacoesGeraisPageViewModel : AlunoViewModelGenerico
    {
        /// <summary>
        /// Sex options keyed by a one-letter code. The code, not the label, is what goes into
        /// EventoPessoa.sexo and what OnNavigatedTo matches against.
        /// </summary>
        public List<CboStrViewModel> SexoLista { get; set; } = new List<CboStrViewModel>
        {
            new CboStrViewModel("M", "MASCULINO"),
            new CboStrViewModel("F", "FEMININO"),
            new CboStrViewModel("N", "NÃO DECLARADO")
        };

        /// <summary>
        /// No entry has Id 5. A stored estadocivil of 5 therefore finds no match on arrival: the
        /// selection becomes null, and the setter writes null back.
        /// </summary>
        public List<CboViewModel> EstadoCivilLista { get; set; } = new List<CboViewModel>
        {
            new CboViewModel(1, "SOLTEIRO"),
            new CboViewModel(2, "CASADO"),
            new CboViewModel(3, "DIVORCIADO"),
            new CboViewModel(4, "VIÚVO"),
            new CboViewModel(6, "SEPARADO"),
            new CboViewModel(7, "UNIÃO ESTÁVEL"),
            new CboViewModel(8, "NÃO DECLARADO")
        };

        public List<CboViewModel> EntidadeOrigemLista { get; set; } = new List<CboViewModel>
        {
            new CboViewModel(1, "SINDICATO PRODUTORES RURAIS"),
            new CboViewModel(2, "SINDICATO TRABALHADORES RURAIS"),
            new CboViewModel(3, "CRAS / REDE DE ASSISTÊNCIA"),
            new CboViewModel(4, "CENTRO DE EXCELÊNCIA"),
            new CboViewModel(5, "COMANDO MILITAR DO OESTE"),
        };
        
        /// <summary>
        /// Id and label are the same two-letter code. Only the Id is stored in naturalidadeuf.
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
        /// Plain strings rather than Id/label pairs, so the chosen text itself is stored. The
        /// setter compares against the exact text "ESTRANGEIRO(A)".
        /// </summary>
        public List<string> NacionalidadeLista { get; set; } = new List<string>
        {
            "BRASILEIRO(A)",
            "ESTRANGEIRO(A)",

        };



        CboViewModel _estadocivilSelected;
        /// <summary>
        /// Like the other selection setters, this one stores the item, mirrors its Id into
        /// EventoPessoa and raises change notification. A null selection clears the stored field to
        /// null instead of throwing, because of the ?. access.
        /// </summary>
        public CboViewModel estadocivilSelected
        {
            get { return _estadocivilSelected; }
            set
            {
                _estadocivilSelected = value;
                EventoPessoa.estadocivil = value?.Id;

                RaisePropertyChanged();
            }
        }

        CboStrViewModel _naturalidadeufSelected;
        public CboStrViewModel naturalidadeufSelected
        {
            get { return _naturalidadeufSelected; }
            set
            {
                _naturalidadeufSelected = value;
                EventoPessoa.naturalidadeuf = value?.Id;

                RaisePropertyChanged();
            }
        }





        /// <summary>
        /// The command wraps the async method in a lambda, so pressing the button starts the
        /// validation-and-navigate flow.
        /// </summary>
        public CadastroAluno01InformacoesGeraisPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            BtnProximoCommand = new DelegateCommand(async () => await ProximoCommand());
        }

        private string _nacionalidadeSelected;


        /// <summary>
        /// No list lookup happens here, so any string is accepted and stored as is, including null.
        /// IsOutraNacionalidade is updated first, which means a view bound to it changes even if
        /// the value is unchanged.
        /// </summary>
        public string nacionalidadeSelected
        {
            get { return _nacionalidadeSelected; }
            set
            {
                IsOutraNacionalidade = (value == "ESTRANGEIRO(A)");

                _nacionalidadeSelected = value;


                EventoPessoa.nacionalidade = value;
                RaisePropertyChanged();
            }
        }

        bool _IsOutraNacionalidade;
        /// <summary>
        /// True only when the selected nationality is exactly "ESTRANGEIRO(A)". SetProperty
        /// notifies only when the flag actually flips.
        /// </summary>
        public bool IsOutraNacionalidade
        {
            get { return _IsOutraNacionalidade; }
            set
            {
                SetProperty(ref _IsOutraNacionalidade, value);
            }
        }

        CboStrViewModel _sexoSelected;
        public CboStrViewModel sexoSelected
        {
            get { return _sexoSelected; }
            set
            {
                _sexoSelected = value;

                EventoPessoa.sexo = value?.Id;
                RaisePropertyChanged();
            }
        }

        CboStrViewModel _estudaSelected;
        /// <summary>
        /// The options come from SimNaoLista, which lives in the base class. Only the chosen item's
        /// Id is kept in EventoPessoa.estuda.
        /// </summary>
        public CboStrViewModel estudaSelected
        {
            get { return _estudaSelected; }
            set
            {
                _estudaSelected = value;

                EventoPessoa.estuda = value?.Id;
                RaisePropertyChanged();
            }
        }

        CboStrViewModel _trabalhaSelected;
        public CboStrViewModel trabalhaSelected
        {
            get { return _trabalhaSelected; }
            set
            {
                _trabalhaSelected = value;

                EventoPessoa.trabalha = value?.Id;
                RaisePropertyChanged();
            }
        }


        CboViewModel _tipoentidadeorigemSelected;
        public CboViewModel tipoentidadeorigemSelected
        {
            get { return _tipoentidadeorigemSelected; }
            set
            {
                _tipoentidadeorigemSelected = value;

                EventoPessoa.tipoentidadeorigem = value?.Id;
                RaisePropertyChanged();
            }
        }







        /// <summary>
        /// The base call runs first, and every read below uses EventoPessoa as it stands
        /// afterwards. SingleOrDefault returns null when nothing matches. Since each setter writes
        /// back value?.Id, any stored code not found in its list is reset to null here.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Example: a stored sexo of "F" selects the FEMININO item and rewrites "F". A stored
            // null matches nothing and stays null.
            sexoSelected = SexoLista.SingleOrDefault(c => c.Id == EventoPessoa.sexo);
            estadocivilSelected = EstadoCivilLista.SingleOrDefault(c => c.Id == EventoPessoa.estadocivil);
            naturalidadeufSelected = UfsLista.SingleOrDefault(c => c.Id == (EventoPessoa?.naturalidadeuf));
            nacionalidadeSelected = EventoPessoa?.nacionalidade;
            estudaSelected = SimNaoLista.SingleOrDefault(c => c.Id == EventoPessoa.estuda);
            trabalhaSelected = SimNaoLista.SingleOrDefault(c => c.Id == EventoPessoa.trabalha);

            tipoentidadeorigemSelected = EntidadeOrigemLista.SingleOrDefault(c => c.Id == EventoPessoa?.tipoentidadeorigem);



        }

        public DelegateCommand BtnProximoCommand { get; set; }
        /// <summary>
        /// Stops on the first failing requirement with an alert and no navigation. Otherwise it
        /// moves to the address step.
        /// </summary>
        public async Task ProximoCommand()
        {




            // Every flag must be true. For example, nome "Ana" with a birth date but sexo null
            // gives {true, true, false}, so the alert is shown.
            if(!Preenchimentos().All(c => c == true))
            {
                await _pageDialogService.DisplayAlertAsync("Atenção", "Por favor, preencha os campos \"Nome\", \"Data de Nascimento\" e \"Sexo\" para prosseguir com o cadastro.", "Ok");
                return;

            }

            // The same EventoPessoa instance travels under the key "EventoPessoa", so the next
            // step keeps filling one shared object.
            await NavigationService.NavigateAsync("CadastroAluno02EnderecoPage", new NavigationParameters
           {

                { "EventoPessoa", EventoPessoa } 
            });
        }




        /// <summary>
        /// situacao_01 is written before the base handler runs, so whatever the base does on
        /// leaving already sees the updated status.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            EventoPessoa.situacao_01 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// The three checks match, in order, the three fields named in the alert text. Empty
        /// strings count as unfilled, just like null.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            bool[] bPreenchidos = new bool[] {

                !string.IsNullOrEmpty(EventoPessoa.nome),
                (EventoPessoa.datanascimento != null),
                !string.IsNullOrEmpty(EventoPessoa.sexo),
            };

            return bPreenchidos;
        }
    }
}
