/*
 * Backs section 3.5 of the standard diagnosis, the property's activities. It has no pickers of its
 * own. On leaving, it stores situacao_0305 from thirteen checks, one per activity, where an
 * activity counts as answered when its field is not null.
 */
using NorviMex.Core.Models.DTO;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class Diagnostico030305AtividadePageViewModel : DiagnosticoPadraoViewModelGenerico
    {
        public Diagnostico030305AtividadePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            Title = "3.5. Atividades Propriedade";
        }

        #region --- Overrides ---

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is written before the base handler runs so the model already carries it
            // at that point.
            DiagnosticoPadrao.situacao_0305 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        /// <summary>
        /// Thirteen checks, one per activity field; any non-null value, including a negative
        /// answer, counts as filled.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            return new[] {
                DiagnosticoPadrao.atividadecorte != null,
                DiagnosticoPadrao.atividadesuinos != null,
                DiagnosticoPadrao.atividadeovinos != null,
                DiagnosticoPadrao.atividadebubalinos != null,
                DiagnosticoPadrao.atividadelite != null,
                DiagnosticoPadrao.atividadefloresta != null,
                DiagnosticoPadrao.atividadegraos != null,
                DiagnosticoPadrao.atividadehortifruti != null,
                DiagnosticoPadrao.atividadepiscicultura != null,
                DiagnosticoPadrao.atividadeapicultura != null,
                DiagnosticoPadrao.atividadecanaacucar != null,
                DiagnosticoPadrao.atividadeavicultura != null,
                DiagnosticoPadrao.atividadeolericultura != null
            };
        }
        #endregion
    }
}
