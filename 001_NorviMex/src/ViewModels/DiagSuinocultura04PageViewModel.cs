/*
 * Navigating away saves CalculaSituacao into DiagnosticoSuinocultura.situacao_04, then defers to
 * the base class's OnNavigatedFrom.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagSuinocultura04PageViewModel : DiagnosticoGranjaPlusSuinoculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Written before the base handler runs, which then sees the fresh status.
            DiagnosticoSuinocultura.situacao_04 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // One flag, and it is always true.
            return new bool[1] { true };
        }

        public DiagSuinocultura04PageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }
    }
}
