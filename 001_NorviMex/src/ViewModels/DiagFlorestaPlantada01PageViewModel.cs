/*
 * Leaving the page stores CalculaSituacao in situacao_01 of the shared DiagnosticoFlorestas, then
 * hands control to the base class's navigation handling.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagFlorestaPlantada01PageViewModel : DiagnosticoFlorestasViewModelGenerico
    {

        public DiagFlorestaPlantada01PageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {

        }


        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Written first, so the base handler sees the diagnostic with this status already set.
            DiagnosticoFlorestas.situacao_01 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // One flag, always true.
            return new bool[1] { true };
        }
    }
}
