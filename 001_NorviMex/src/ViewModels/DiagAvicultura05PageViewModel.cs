/*
 * On leaving, stores CalculaSituacao in situacao_05 of the shared DiagnosticoAvicultura and then
 * lets the base class finish navigating away.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagAvicultura05PageViewModel : DiagnosticoGranjaPlusAviculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Runs before the base handler, which therefore sees the fresh status.
            DiagnosticoAvicultura.situacao_05 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // One flag, and it is always true.
            return new bool[1] { true };
        }

        public DiagAvicultura05PageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }
    }
}
