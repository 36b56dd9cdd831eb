/*
 * Backs section 5, environmental, of the standard diagnosis. Two pickers write string codes to
 * DiagnosticoPadrao: the rural register question uses the base's three-option
 * SimNaoNaoSeAplicaLista, and the water-resources register uses SimNaoLista. On leaving,
 * situacao_05 is stored from a single check on the register answer and its number.
 */
using NorviMex.Core.Models.DTO;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class Diagnostico0305AmbientalPageViewModel : DiagnosticoPadraoViewModelGenerico
    {
        private CboStrViewModel _possuicarSelected;
        private CboStrViewModel _cadastroestadualusuariorecursoshidricosSelected;

        public Diagnostico0305AmbientalPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            Title = "5. Ambiental";
        }

        /// <summary>
        /// Copies the chosen Id to possuicar, or null when cleared, then raises the change.
        /// </summary>
        public CboStrViewModel possuicarSelected
        {
            get { return _possuicarSelected; }
            set
            {
                _possuicarSelected = value;
                DiagnosticoPadrao.possuicar = value?.Id;
                base.RaisePropertyChanged();
            }
        }

        public CboStrViewModel cadastroestadualusuariorecursoshidricosSelected
        {
            get { return _cadastroestadualusuariorecursoshidricosSelected; }
            set
            {
                _cadastroestadualusuariorecursoshidricosSelected = value;
                DiagnosticoPadrao.cadastroestadualusuariorecursoshidricos = value?.Id;
                base.RaisePropertyChanged();
            }
        }


        #region --- Overrides ---

        /// <summary>
        /// Stores the status before the base handler runs.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoPadrao.situacao_05 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Each picker is restored from its own option list; a stored code absent from that
            // list leaves the picker empty.
            possuicarSelected = SimNaoNaoSeAplicaLista.SingleOrDefault(c => c.Id == DiagnosticoPadrao?.possuicar);
            cadastroestadualusuariorecursoshidricosSelected = SimNaoLista.SingleOrDefault(c => c.Id == DiagnosticoPadrao?.cadastroestadualusuariorecursoshidricos);
        }

        /// <summary>
        /// "N" or an empty-string answer counts as complete without a number. For example, "S" with
        /// a null numerocar gives false, and a null answer also needs numerocar to be set.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            return new[] {
                DiagnosticoPadrao.possuicar == "N" || DiagnosticoPadrao.possuicar == "" || DiagnosticoPadrao.numerocar != null,
            };
        }
        #endregion
    }
}
