/*
 * Records this sheep diagnosis page's status when the user leaves it and reports its fill state.
 * situacao_01 is assigned from CalculaSituacao before the base leave handling runs. Preenchimentos
 * returns a single entry that is always true.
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
    public class DiagOvino01PageViewModel : UtilViewModel.DiagnosticoOvinoculturaViewModelGenerico
    {
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoOvinocultura.situacao_01 = this.CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {

             return new bool[] { true };
           
        }

        public DiagOvino01PageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }
    }
}
