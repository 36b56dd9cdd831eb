/*
 * Backs page 10 of the DiagnosticoBovinoculturaCorte diagnostic and holds no bindable state.
 * Leaving the page stores CalculaSituacao's result in situacao_10. Preenchimentos returns the flag
 * array from Validar10.
 */
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0310PraticasPageViewModel : DiagnosticoBovCorteViewModelGenerico
    {
        public DiagBoviCorte0310PraticasPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            
        }
        
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is stored before base.OnNavigatedFrom, so the base handling sees the new
            // value.
            DiagnosticoBovinoculturaCorte.situacao_10 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // Builds a fresh validation service over the current record on each call, so later
            // edits are picked up.
            return new DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte).Validar10();
        }
    }
}
