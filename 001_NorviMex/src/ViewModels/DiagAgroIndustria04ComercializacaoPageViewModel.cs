/*
 * Backs the commercialization page of the agroindustry diagnostic. Leaving it stores
 * CalculaSituacao's result in situacao_04 on the DiagnosticoAgroindustria record, and
 * Preenchimentos gives one flag per answer, true when that field is not null.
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
    public class DiagAgroIndustria04ComercializacaoPageViewModel : DiagnosticoAgroindustriaViewModelGenerico
    {
        public DiagAgroIndustria04ComercializacaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is assigned before the base call, so base.OnNavigatedFrom sees the
            // current value.
            DiagnosticoAgroindustria.situacao_04 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            return new bool[] {
                DiagnosticoAgroindustria.embalagemintegridade != null,
                DiagnosticoAgroindustria.localapropriado != null,
                DiagnosticoAgroindustria.veiculolegislacao != null,
            };
        }
    }
}
