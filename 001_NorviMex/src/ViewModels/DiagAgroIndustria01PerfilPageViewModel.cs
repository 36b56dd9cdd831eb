/*
 * Backs the owner-profile page of the agroindustry diagnostic. Three pick-list properties write
 * each choice straight into the DiagnosticoAgroindustria record from the base class, and each one
 * switches a matching _IsMostrar flag that the view can bind to show a follow-up field. On arrival
 * the stored answers go back through those setters. On leaving, the page stores CalculaSituacao's
 * result in situacao_01, and Preenchimentos reports which of this page's answers are present.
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
    public class DiagAgroIndustria01PerfilPageViewModel : DiagnosticoAgroindustriaViewModelGenerico
    {
        public DiagAgroIndustria01PerfilPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        /// <summary>
        /// True only while tiporesidencia_Selected is exactly "OUTROS". It is set through
        /// SetProperty, so a bound view is notified and can show or hide the extra field.
        /// </summary>
        private bool _tiporesidencia_IsMostrar;
        public bool tiporesidencia_IsMostrar
        {
            get => _tiporesidencia_IsMostrar;
            set => SetProperty(ref _tiporesidencia_IsMostrar, value);
        }

        private string _tiporesidencia_Selected;
        public string tiporesidencia_Selected
        {
            get => _tiporesidencia_Selected;
            // Every assignment writes the record and recomputes the flag, even a repeat of the
            // same value for which SetProperty raises no notification. The == comparison is
            // ordinal and case-sensitive, so "Outros" or null both give false.
            set
            {
                SetProperty(ref _tiporesidencia_Selected, value);
                DiagnosticoAgroindustria.tiporesidencia = value;
                tiporesidencia_IsMostrar = value == "OUTROS";
            }
        }

        private bool _perfilproprietario_IsMostrar;
        public bool perfilproprietario_IsMostrar
        {
            get => _perfilproprietario_IsMostrar;
            set => SetProperty(ref _perfilproprietario_IsMostrar, value);
        }

        private string _perfilproprietario_Selected;
        public string perfilproprietario_Selected
        {
            get => _perfilproprietario_Selected;
            set
            {
                SetProperty(ref _perfilproprietario_Selected, value);
                DiagnosticoAgroindustria.perfilproprietario = value;
                // Example: choosing "OUTRO MUNICÍPIO / ESTADO" sets perfilproprietario_IsMostrar
                // to true. Any other option, or null from an unanswered record, sets it to false.
                perfilproprietario_IsMostrar = value == "OUTRO MUNICÍPIO / ESTADO";
            }
        }

        private bool _meiodetransporte_IsMostrar;
        public bool meiodetransporte_IsMostrar
        {
            get => _meiodetransporte_IsMostrar;
            set => SetProperty(ref _meiodetransporte_IsMostrar, value);
        }

        private string _meiodetransporte_Selected;
        public string meiodetransporte_Selected
        {
            get => _meiodetransporte_Selected;
            set
            {
                SetProperty(ref _meiodetransporte_Selected, value);
                DiagnosticoAgroindustria.meiodetransporte = value;
                meiodetransporte_IsMostrar = value == "OUTROS";
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is stored before base.OnNavigatedFrom runs, so the record already holds
            // this page's value when the base handling executes.
            DiagnosticoAgroindustria.situacao_01 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Each stored answer goes back through its _Selected setter, so the follow-up fields match
        /// the saved record.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The base call comes first, and the three setters below then read
            // DiagnosticoAgroindustria as it stands after that call.
            base.OnNavigatedTo(parameters);
            perfilproprietario_Selected = DiagnosticoAgroindustria.perfilproprietario;
            tiporesidencia_Selected = DiagnosticoAgroindustria.tiporesidencia;
            meiodetransporte_Selected = DiagnosticoAgroindustria.meiodetransporte;
        }

        /// <summary>
        /// One flag per answer, seven entries in all. Reference fields count when not null.
        /// proprietariodesde counts whenever its nullable holds a value.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            return new bool[] {
            DiagnosticoAgroindustria.perfilproprietario != null,
            DiagnosticoAgroindustria.escolaridade != null,
            DiagnosticoAgroindustria.proprietariodesde.HasValue,
            DiagnosticoAgroindustria.sucessaoagroindustria != null,
            DiagnosticoAgroindustria.rendafamiliar != null,
            DiagnosticoAgroindustria.residetempo != null,
            DiagnosticoAgroindustria.tiporesidencia != null
            };
        }
    }
}
