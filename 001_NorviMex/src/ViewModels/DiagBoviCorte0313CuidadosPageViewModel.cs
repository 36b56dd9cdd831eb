/*
 * Backs page 13 of the DiagnosticoBovinoculturaCorte diagnostic. On leaving, CalculaSituacao's
 * result goes into situacao_13. The checklist comes from Validar13 run against the current record.
 */
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0313CuidadosPageViewModel : DiagnosticoBovCorteViewModelGenerico
    {
        public DiagBoviCorte0313CuidadosPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            
        }
        
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is stored before the base call, so base.OnNavigatedFrom sees it.
            DiagnosticoBovinoculturaCorte.situacao_13 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // A new validation service is created on each call over the live record, so the flags
            // match the latest edits.
            return new DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte).Validar13();
        }
    }
}
