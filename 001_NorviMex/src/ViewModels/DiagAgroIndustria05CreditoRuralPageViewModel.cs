/*
 * Backs the rural-credit page of the agroindustry diagnostic. Its checklist has two entries,
 * creditorural and valordasparcelas, each counted as filled when not null. Leaving the page stores
 * CalculaSituacao's result in situacao_05.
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
    public class DiagAgroIndustria05CreditoRuralPageViewModel : DiagnosticoAgroindustriaViewModelGenerico
    {
        public DiagAgroIndustria05CreditoRuralPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is written before base.OnNavigatedFrom, so the record holds it during the
            // base handling.
            DiagnosticoAgroindustria.situacao_05 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            return new bool[] {
                DiagnosticoAgroindustria.creditorural != null,
                DiagnosticoAgroindustria.valordasparcelas != null,
            };
        }
    }
}
