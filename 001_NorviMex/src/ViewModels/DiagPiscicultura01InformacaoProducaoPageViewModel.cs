/*
 * Backs the production-information page, step 01 of the piscicultura diagnosis: on leaving, it
 * stores the result of CalculaSituacao in DiagnosticoPiscicultura.situacao_01, then hands over to
 * the base class.
 */
using NorviMex.Core.Models.Poco;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;

namespace NorviMex.ViewModels
{
    public class DiagPiscicultura01InformacaoProducaoPageViewModel : UtilViewModel.DiagnosticoPisciculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before base.OnNavigatedFrom runs, so whatever the base does on leaving
            // already sees the updated situacao_01.
            DiagnosticoPiscicultura.situacao_01 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public DiagPiscicultura01InformacaoProducaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {

        }
        public override bool[] Preenchimentos()
        {
            return new bool[] { true };
        }
    }
}
