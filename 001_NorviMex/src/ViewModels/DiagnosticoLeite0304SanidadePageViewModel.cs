/*
 * Has no pickers of its own. On leaving, it sets situacao_04 from CalculaSituacao before the base
 * leave handling runs. Preenchimentos reports fill state by building a validation service over the
 * current DiagnosticoLeite and returning the result of Validar04.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Service;
using NorviMex.Core.Service.EducTurma.Validacao;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace NorviMex.ViewModels
{
    public class DiagnosticoLeite0304SanidadePageViewModel : UtilViewModel.DiagnosticoLeiteViewModelGenerico
    {
        public DiagnosticoLeite0304SanidadePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoLeite.situacao_04 = this.CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }


        public override bool[] Preenchimentos()
        {

            return new DiagnosticoBovinoculturaLeiteValidacaoService(DiagnosticoLeite).Validar04();
        
        }
    }
}
