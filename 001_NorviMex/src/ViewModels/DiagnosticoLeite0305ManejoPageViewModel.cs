/*
 * Binds one picker, c6_4_1_1, to the shared DiagnosticoLeite model and restores it from the stored
 * Id on arrival. On leaving, it sets situacao_05 from CalculaSituacao before the base handling,
 * and it reports fill state through Validar05.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Service;
using NorviMex.Core.Service.EducTurma.Validacao;
using Prism.Navigation;
using Prism.Services;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NorviMex.ViewModels
{
    public class DiagnosticoLeite0305ManejoPageViewModel : UtilViewModel.DiagnosticoLeiteViewModelGenerico
    {
        /// <summary>
        /// Ids run 1 to 3 with no 0, so a stored 0 or null selects nothing.
        /// </summary>
        public List<CboViewModel> UmaDuasTresLista { get; set; } = new List<CboViewModel> { new CboViewModel(1, "Uma"), new CboViewModel(2, "Duas"), new CboViewModel(3, "Três") };

        CboViewModel _c6_4_1_1Selected;

        /// <summary>
        /// Copies the chosen item's Id into c6_4_1_1, or null when cleared, before raising the
        /// change.
        /// </summary>
        public CboViewModel c6_4_1_1Selected
        {
            get { return _c6_4_1_1Selected; }
            set
            {
                _c6_4_1_1Selected = value;
                DiagnosticoLeite.c6_4_1_1 = value?.Id;
                RaisePropertyChanged(nameof(c6_4_1_1Selected));
            }
        }

        public DiagnosticoLeite0305ManejoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }      

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
           
            // A stored 3 selects "Três", and the setter then writes 3 back unchanged.
            c6_4_1_1Selected = UmaDuasTresLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c6_4_1_1);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoLeite.situacao_05 = this.CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {

            return new DiagnosticoBovinoculturaLeiteValidacaoService(DiagnosticoLeite).Validar05();           
        }
    }
}
