/*
 * Backs step 02 of the piscicultura diagnosis: on leaving, it stores the result of CalculaSituacao
 * in DiagnosticoPiscicultura.situacao_02, then hands over to the base class.
 */
using NorviMex.Core.Models.Poco;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;

namespace NorviMex.ViewModels
{
    public class DiagPiscicultura02ConhecimentoPageViewModel : UtilViewModel.DiagnosticoPisciculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before base.OnNavigatedFrom runs, so whatever the base does on leaving
            // already sees the updated situacao_02.
            DiagnosticoPiscicultura.situacao_02 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public DiagPiscicultura02ConhecimentoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {

        }
        /// <summary>
        /// Answers the base class with a one-element array holding true.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            return new bool[] { true };
        }

    }
}
