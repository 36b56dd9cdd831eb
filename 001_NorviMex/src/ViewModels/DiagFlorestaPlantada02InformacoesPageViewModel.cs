/*
 * On navigating away, records CalculaSituacao in DiagnosticoFlorestas.situacao_02 and then calls
 * the inherited OnNavigatedFrom.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagFlorestaPlantada02InformacoesPageViewModel : DiagnosticoFlorestasViewModelGenerico
    {

        public DiagFlorestaPlantada02InformacoesPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
             : base(navigationService, pageDialogService)
        {

        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // This page writes slot 02, while DiagFlorestaPlantada02PageViewModel writes slot 03;
            // set before the base handler runs.
            DiagnosticoFlorestas.situacao_02 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // A single flag that is always true.
            return new bool[1] { true };
        }
    }
}
