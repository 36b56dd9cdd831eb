/*
 * Backs step 05 of the piscicultura diagnosis: on leaving, it stores the result of CalculaSituacao
 * in DiagnosticoPiscicultura.situacao_05, then hands over to the base class.
 */
using NorviMex.Core.Models.Poco;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagPiscicultura05ManejoPageViewModel : UtilViewModel.DiagnosticoPisciculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before base.OnNavigatedFrom runs, so whatever the base does on leaving
            // already sees the updated situacao_05.
            DiagnosticoPiscicultura.situacao_05 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public DiagPiscicultura05ManejoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {

        }
        public override bool[] Preenchimentos()
        {
            return new bool[] { true };
        }
    }
}
