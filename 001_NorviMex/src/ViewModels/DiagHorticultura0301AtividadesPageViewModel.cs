/*
 * Navigating away stores CalculaSituacao in DiagnosticoHorticultura.situacao_01 and then defers to
 * the base class's OnNavigatedFrom.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura0301AtividadesPageViewModel : DiagnosticoHorticulturaViewModelGenerico
    {

        public DiagHorticultura0301AtividadesPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Set before the base call, so the base handler sees the updated diagnostic.
            DiagnosticoHorticultura.situacao_01= CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // Reports one field, always filled.
            return new bool[1] { true };
        }
    }
}
