/*
 * Backs the agroindustry page of the diagnostic. Three pick lists each write the chosen string
 * into the DiagnosticoAgroindustria record, and each turns on its _IsMostrar flag only for the
 * exact value "SIM". Arriving on the page replays the stored answers through those setters so the
 * flags match the record. Leaving stores CalculaSituacao's result in situacao_02, and
 * Preenchimentos reports, field by field, which of this page's answers are present.
 */
using Prism.AppModel;
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Models;

using Xamarin.Essentials;
using Xamarin.Forms;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagAgroIndustria02AgroPageViewModel : DiagnosticoAgroindustriaViewModelGenerico
    {
        public DiagAgroIndustria02AgroPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        /// <summary>
        /// Controls visibility of the follow-up to agroindustriaafetada and is recomputed on every
        /// assignment to agroindustriaafetada_Selected.
        /// </summary>
        private bool _agroindustriaafetada_IsMostrar;
        public bool agroindustriaafetada_IsMostrar
        {
            get => _agroindustriaafetada_IsMostrar;
            set => SetProperty(ref _agroindustriaafetada_IsMostrar, value);
        }

        private string _agroindustriaafetada_Selected;
        public string agroindustriaafetada_Selected
        {
            get => _agroindustriaafetada_Selected;
            // The selection is stored and notified first, then the record field, then the flag, so
            // the record holds the new answer even when the flag does not change. Example: "SIM"
            // gives true, while "NÃO", any other text or null gives false, because == compares
            // exactly.
            set
            {
                SetProperty(ref _agroindustriaafetada_Selected, value);
                DiagnosticoAgroindustria.agroindustriaafetada = value;
                agroindustriaafetada_IsMostrar = value == "SIM";
            }
        }

        private bool _utilizaalgumatecnologia_IsMostrar;
        public bool utilizaalgumatecnologia_IsMostrar
        {
            get => _utilizaalgumatecnologia_IsMostrar;
            set => SetProperty(ref _utilizaalgumatecnologia_IsMostrar, value);
        }

        private string _utilizaalgumatecnologia_Selected;
        public string utilizaalgumatecnologia_Selected
        {
            get => _utilizaalgumatecnologia_Selected;
            set
            {
                SetProperty(ref _utilizaalgumatecnologia_Selected, value);
                DiagnosticoAgroindustria.utilizaalgumatecnologia = value;
                // Same rule as the other two pick lists: only the exact string "SIM" shows the
                // follow-up field.
                utilizaalgumatecnologia_IsMostrar = value == "SIM";
            }
        }

        private bool _possuienerga_IsMostrar;
        public bool possuienerga_IsMostrar
        {
            get => _possuienerga_IsMostrar;
            set => SetProperty(ref _possuienerga_IsMostrar, value);
        }

        private string _possuienerga_Selected;
        public string possuienerga_Selected
        {
            get => _possuienerga_Selected;
            set
            {
                SetProperty(ref _possuienerga_Selected, value);
                DiagnosticoAgroindustria.possuienerga = value;
                possuienerga_IsMostrar = value == "SIM";
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is written before the base call, so the record carries this page's value
            // while base.OnNavigatedFrom runs.
            DiagnosticoAgroindustria.situacao_02 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The base runs first. Each assignment then re-runs its setter with the record's
            // stored value, which writes that same value back into the record and resets the flag.
            // A record with none of the three answered leaves every flag false.
            base.OnNavigatedTo(parameters);
            utilizaalgumatecnologia_Selected = DiagnosticoAgroindustria.utilizaalgumatecnologia;
            possuienerga_Selected = DiagnosticoAgroindustria.possuienerga;
            agroindustriaafetada_Selected = DiagnosticoAgroindustria.agroindustriaafetada;
        }
        public override bool[] Preenchimentos()
        {
            // There are 26 null checks, so only null counts as missing. possuienerga,
            // agroindustriaafetada and utilizaalgumatecnologia are among them, which links the
            // three pick lists above to this page's completion.
            return new bool[] {
                DiagnosticoAgroindustria.nomeagro != null,
                DiagnosticoAgroindustria.municipioagro != null,
                DiagnosticoAgroindustria.ufagro != null,
                DiagnosticoAgroindustria.atividadeagro != null,
                DiagnosticoAgroindustria.produtosagro != null,
                DiagnosticoAgroindustria.razaosocialagro != null,
                DiagnosticoAgroindustria.nomefantasiaagro != null,
                DiagnosticoAgroindustria.comercializacaoproducao != null,
                DiagnosticoAgroindustria.registroorgaoagro != null,
                DiagnosticoAgroindustria.inscricaoestadual != null,
                DiagnosticoAgroindustria.cnpjagro != null,
                DiagnosticoAgroindustria.alvarasanitario != null,
                DiagnosticoAgroindustria.alvarafuncionamento != null,
                DiagnosticoAgroindustria.areaocupadaindustria != null,
                DiagnosticoAgroindustria.areaconstruida != null,
                DiagnosticoAgroindustria.estruturafisica != null,
                DiagnosticoAgroindustria.agrolocalizacao != null,
                DiagnosticoAgroindustria.qualadistanciadasede != null,
                DiagnosticoAgroindustria.roteirodeacesso != null,
                DiagnosticoAgroindustria.acessoagro != null,
                DiagnosticoAgroindustria.possuienerga != null,
                DiagnosticoAgroindustria.agroindustriaafetada != null,
                DiagnosticoAgroindustria.utilizaalgumatecnologia != null,
                DiagnosticoAgroindustria.agroassistencia != null,
                DiagnosticoAgroindustria.qualinformacaorecebe != null,
                DiagnosticoAgroindustria.informacaocarencia != null,

            };
        }
    }
}
