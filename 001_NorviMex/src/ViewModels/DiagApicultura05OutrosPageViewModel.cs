/*
 * Backs the fifth apicultura diagnostic page. Leaving it stores CalculaSituacao's result in
 * situacao_05, and Preenchimentos reports a single constant true, so the page's answers never
 * change the checklist.
 */
using Prism.AppModel;
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Models;

using Xamarin.Essentials;
using Xamarin.Forms;
using NorviMex.ViewModels;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagApicultura05OutrosPageViewModel : DiagnosticoApiculturaViewModelGenerico
    {
		public override void OnNavigatedFrom(INavigationParameters parameters)
		{
            // The status is written before base.OnNavigatedFrom, so the record already holds it
            // when the base runs.
            DiagnosticoApicultura.situacao_05 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
		}
        public override bool[] Preenchimentos()
        {
            // Fixed one-element checklist: always true, independent of the record.
            return new bool[] {
               true
            };
        }


        public DiagApicultura05OutrosPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }
    }
}
