/*
 * Backs page 14 of the DiagnosticoBovinoculturaCorte diagnostic. Leaving it writes
 * CalculaSituacao's result into situacao_14. Completion flags are produced by Validar14 for the
 * current record.
 */
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0314ManejoProdutivoPageViewModel : DiagnosticoBovCorteViewModelGenerico
    {
        public DiagBoviCorte0314ManejoProdutivoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            
        }
        
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is written before base.OnNavigatedFrom, so the base handling sees the
            // updated record.
            DiagnosticoBovinoculturaCorte.situacao_14 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // The service is constructed per call around the current record, so the returned flags
            // always follow the latest answers.
            return new DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte).Validar14();
        }
    }
}
