/*
 * Backs page 11 of the DiagnosticoBovinoculturaCorte diagnostic. Leaving it records
 * CalculaSituacao's result in situacao_11. The page's completion flags are whatever Validar11
 * returns for the current record.
 */
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0311AlimentacaoVolumosaPageViewModel : DiagnosticoBovCorteViewModelGenerico
    {
        public DiagBoviCorte0311AlimentacaoVolumosaPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            
        }
        
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is written ahead of the base call, so base.OnNavigatedFrom works with the
            // current value.
            DiagnosticoBovinoculturaCorte.situacao_11 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // A new service wraps the record on every call, so each result reflects the answers as
            // they stand then.
            return new DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte).Validar11();
        }
    }
}
