/*
 * On leaving the page, records CalculaSituacao in situacao_02 of the shared
 * DiagnosticoHorticultura, then runs the inherited navigation handling.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura030200ProducaoPageViewModel : DiagnosticoHorticulturaViewModelGenerico
    {

        public DiagHorticultura030200ProducaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }


        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned first, so the base handler that runs next works on the diagnostic with this
            // status set.
            DiagnosticoHorticultura.situacao_02 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // A single flag, always true.
            return new bool[1] { true };
        }
    }
}
