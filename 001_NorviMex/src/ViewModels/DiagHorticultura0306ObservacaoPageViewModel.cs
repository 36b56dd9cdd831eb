/*
 * Sets the horticulture diagnostic's situacao_06 from the base's CalculaSituacao when the page is
 * left, before the base leave handling runs, and reports one fixed true entry from Preenchimentos.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura0306ObservacaoPageViewModel : DiagnosticoHorticulturaViewModelGenerico
    {
        public DiagHorticultura0306ObservacaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoHorticultura.situacao_06 = base.CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            return new bool[] { true };
        }
    }
}
