/*
 * Backs page 05 of the ovino diagnosis: on leaving, it stores the result of CalculaSituacao in
 * DiagnosticoOvinocultura.situacao_05, then hands over to the base class.
 */
using NorviMex.Core.Models.Poco;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;

namespace NorviMex.ViewModels
{
    public class DiagOvino05PageViewModel : UtilViewModel.DiagnosticoOvinoculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before base.OnNavigatedFrom runs, so whatever the base does on leaving
            // already sees the updated situacao_05.
            DiagnosticoOvinocultura.situacao_05 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            return new bool[] { true };
        }
        public DiagOvino05PageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {

        }
    }
}
