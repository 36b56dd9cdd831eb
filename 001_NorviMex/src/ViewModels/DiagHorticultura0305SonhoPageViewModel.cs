/*
 * Sets the horticulture diagnostic's situacao_05 from the base's CalculaSituacao when the page is
 * left, before the base leave handling runs, and reports one fixed true entry from Preenchimentos.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura0305SonhoPageViewModel : DiagnosticoHorticulturaViewModelGenerico
    {
        public DiagHorticultura0305SonhoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoHorticultura.situacao_05 = base.CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            return new bool[] { true };
        }
    }
}
