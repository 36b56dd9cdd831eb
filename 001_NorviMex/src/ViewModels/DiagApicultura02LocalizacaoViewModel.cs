/*
 * Backs the location page of the apicultura diagnostic. Leaving it records CalculaSituacao's
 * result in situacao_02 of DiagnosticoApicultura. The checklist is a constant single true,
 * independent of any answer.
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
    public class DiagApicultura02LocalizacaoViewModel : DiagnosticoApiculturaViewModelGenerico
    {

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is assigned ahead of the base call, so base.OnNavigatedFrom sees the
            // updated value.
            DiagnosticoApicultura.situacao_02 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // The record is never read here, so every call returns the same one-element array.
            return new bool[] {
               true
            };
        }


        public DiagApicultura02LocalizacaoViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }
    }
}
