/*
 * Backs the first page of the apicultura diagnostic. Leaving it stores CalculaSituacao's result in
 * situacao_01 of the DiagnosticoApicultura record. Its checklist holds one entry that is always
 * true, so nothing entered on the page changes what Preenchimentos reports.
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
    public class DiagApicultura01PageViewModel : DiagnosticoApiculturaViewModelGenerico
    {


        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is written before base.OnNavigatedFrom, so the record holds it during the
            // base handling.
            DiagnosticoApicultura.situacao_01 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // A fixed single true: the page reports as filled whatever the record contains.
            return new bool[] {
               true
            };
        }

        public DiagApicultura01PageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }
    }
}
