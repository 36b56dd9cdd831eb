/*
 * Backs the commercialization page of the apicultura diagnostic. Leaving it stores
 * CalculaSituacao's result in situacao_03. Preenchimentos always returns one true entry, so record
 * contents do not affect it.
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
    public class DiagApicultura03ComercializacaoPageViewModel : DiagnosticoApiculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is set before base.OnNavigatedFrom runs, so the base handling sees the
            // current value.
            DiagnosticoApicultura.situacao_03 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // Constant checklist: a single true, whatever has been filled in on the page.
            return new bool[] {
               true
            };
        }




        public DiagApicultura03ComercializacaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }
    }
}
