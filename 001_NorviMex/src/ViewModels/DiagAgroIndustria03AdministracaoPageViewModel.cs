/*
 * Backs the administration page of the agroindustry diagnostic, which has no bindable state of its
 * own. Leaving the page stores CalculaSituacao's result in situacao_03 on the
 * DiagnosticoAgroindustria record, and Preenchimentos reports which of this page's answers are
 * present.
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
    public class DiagAgroIndustria03AdministracaoPageViewModel : DiagnosticoAgroindustriaViewModelGenerico
    {
        public DiagAgroIndustria03AdministracaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is set ahead of base.OnNavigatedFrom, so the record already holds it when
            // the base runs.
            DiagnosticoAgroindustria.situacao_03 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // Reference fields count when not null. The porcentagem values tested with HasValue
            // count whenever set, so a stored 0 still counts as filled.
            return new bool[] {
            DiagnosticoAgroindustria.quemfazadministracao != null,
            DiagnosticoAgroindustria.porcentagemagroindustria != null,
            DiagnosticoAgroindustria.porcentagematividadesrurais != null,
            DiagnosticoAgroindustria.porcentagematividadesnaorurais != null,
            DiagnosticoAgroindustria.rotinacontroles != null,
            DiagnosticoAgroindustria.estruturatel != null,
            DiagnosticoAgroindustria.porcentagemclt.HasValue,
            DiagnosticoAgroindustria.porcentagemcontrato.HasValue,
            DiagnosticoAgroindustria.porcentagemrecibo.HasValue,
            DiagnosticoAgroindustria.porcentagemnenhumcontrole.HasValue,
            DiagnosticoAgroindustria.porcentagemnaotemmaodeobra.HasValue,
            DiagnosticoAgroindustria.estruturatel != null,
            DiagnosticoAgroindustria.proprietariotreinamento != null
            };
        }
    }
}
