/*
 * Navigating away writes CalculaSituacao into DiagnosticoBovinoculturaCorte.situacao_21 and then
 * runs the base handler; Preenchimentos gets its flags from Validar21.
 */
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0321SonhoPageViewModel : DiagnosticoBovCorteViewModelGenerico
    {
        public DiagBoviCorte0321SonhoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before the base call runs.
            DiagnosticoBovinoculturaCorte.situacao_21 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // A fresh validator per call reads the diagnostic's current values.
            var validacao = new DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte);
            return validacao.Validar21();
        }
    }
}
