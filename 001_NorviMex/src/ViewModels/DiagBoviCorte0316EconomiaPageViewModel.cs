/*
 * Economy section of a cattle diagnostic, with no state of its own beyond the base class. Leaving
 * the page stores CalculaSituacao's result in situacao_16, and Preenchimentos returns the checks
 * from Validar16 for the current diagnostic.
 */
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0316EconomiaPageViewModel : UtilViewModel.DiagnosticoBovCorteViewModelGenerico
    {
        #region Propriedades

        #endregion

        #region Construtor

        public DiagBoviCorte0316EconomiaPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before base.OnNavigatedFrom runs.
            DiagnosticoBovinoculturaCorte.situacao_16 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            var valida = new NorviMex.Core.Service.EducTurma.Validacao.DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte);
            return valida.Validar16();
        }

        #endregion
    }
}
