/*
 * Leaving the page stores the result of CalculaSituacao in situacao_01 of the shared
 * DiagnosticoAvicultura, then hands control to the base class's navigation handling.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagAvicultura01PageViewModel : DiagnosticoGranjaPlusAviculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before the base call, so anything the base handler does with the diagnostic
            // already sees this value.
            DiagnosticoAvicultura.situacao_01 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // A single flag that is always true.
            return new bool[1] { true };
        }

        public DiagAvicultura01PageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }
    }
}
