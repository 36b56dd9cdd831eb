/*
 * Backs step 06 of the piscicultura diagnosis: on leaving, it stores the result of CalculaSituacao
 * in DiagnosticoPiscicultura.situacao_06, then hands over to the base class.
 */
using NorviMex.Core.Models.Poco;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagPiscicultura06ControleAlevinosPageViewModel : UtilViewModel.DiagnosticoPisciculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before base.OnNavigatedFrom runs, so whatever the base does on leaving
            // already sees the updated situacao_06.
            DiagnosticoPiscicultura.situacao_06 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public DiagPiscicultura06ControleAlevinosPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {

        }
        public override bool[] Preenchimentos()
        {
            return new bool[] { true };
        }
    }
}
