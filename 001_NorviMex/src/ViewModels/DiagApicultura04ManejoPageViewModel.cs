/*
 * Backs the management page of the apicultura diagnostic. On leaving, CalculaSituacao's result
 * goes into situacao_04 of DiagnosticoApicultura. The checklist is a fixed single true that no
 * answer can change.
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
    public class DiagApicultura04ManejoPageViewModel : DiagnosticoApiculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is stored before the base call, so base.OnNavigatedFrom works with the
            // updated record.
            DiagnosticoApicultura.situacao_04 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // Returns the same one true entry on every call, without reading the record.
            return new bool[] {
               true
            };
        }


        public DiagApicultura04ManejoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }
    }
}
