/*
 * Backs the seventh page of the agroindustry diagnostic. Its checklist has a single entry:
 * observacoesentrevistador counts as filled when not null. Leaving the page stores
 * CalculaSituacao's result in situacao_07.
 */
using Prism.AppModel;
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Models;

using Xamarin.Essentials;
using Xamarin.Forms;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagAgroIndustria07ObservacaoPageViewModel : DiagnosticoAgroindustriaViewModelGenerico
    {
        public DiagAgroIndustria07ObservacaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // As on the other pages, the status is stored before the base call, so
            // base.OnNavigatedFrom sees the new value.
            DiagnosticoAgroindustria.situacao_07 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            return new bool[] {
            DiagnosticoAgroindustria.observacoesentrevistador != null
            };
        }
    }
}
