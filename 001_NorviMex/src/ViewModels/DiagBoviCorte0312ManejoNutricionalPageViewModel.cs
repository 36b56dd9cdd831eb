/*
 * Backs page 12 of the DiagnosticoBovinoculturaCorte diagnostic. It stores CalculaSituacao's
 * result in situacao_12 on leaving. Preenchimentos delegates completion checks to Validar12 of a
 * validation service built over the record.
 */
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0312ManejoNutricionalPageViewModel : DiagnosticoBovCorteViewModelGenerico
    {
        public DiagBoviCorte0312ManejoNutricionalPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            
        }
        
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is assigned before base.OnNavigatedFrom, so the record holds it when the
            // base runs.
            DiagnosticoBovinoculturaCorte.situacao_12 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // The service is built anew each time, so no earlier state carries between calls.
            return new DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte).Validar12();
        }
    }
}
