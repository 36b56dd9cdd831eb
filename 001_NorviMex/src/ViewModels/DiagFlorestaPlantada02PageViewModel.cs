/*
 * When the user leaves, saves CalculaSituacao into situacao_03 of the shared DiagnosticoFlorestas
 * before the base class finishes navigation.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagFlorestaPlantada02PageViewModel : DiagnosticoFlorestasViewModelGenerico
    {
        public DiagFlorestaPlantada02PageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
          : base(navigationService, pageDialogService)
        {

        }


        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // This page writes slot 03, not 02, which is taken by the Informacoes page; stored
            // ahead of the base call.
            DiagnosticoFlorestas.situacao_03 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // Always one true entry.
            return new bool[1] { true };
        }
    }
}
