/*
 * Binds two pickers, c6_4_6_1 and c6_4_8_1, to the shared DiagnosticoLeite model through setters
 * that copy the chosen Id into it. On arrival, both are re-selected from their stored Ids after
 * the base handling. On leaving, situacao_06 is set from CalculaSituacao first, and Preenchimentos
 * returns the result of Validar06 from a fresh validation service.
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
    public class DiagnosticoLeite0306ManejoReprodutivoPageViewModel : UtilViewModel.DiagnosticoLeiteViewModelGenerico
    {
        /// <summary>
        /// Ids run 0 to 2, and 0 is a real answer that differs from null: a stored 0 selects the
        /// first item, while null leaves the picker empty.
        /// </summary>
        public List<CboViewModel> NaotemcriterioIdadePesoLista { get; set; } = new List<CboViewModel> { new CboViewModel(0, "Não tem critério definido"), new CboViewModel(1, "Idade das novilhas"), new CboViewModel(2, "Peso das novilhas") };
        /// <summary>
        /// Ids run 1 to 3 with no 0, so a stored 0 finds no match.
        /// </summary>
        public List<CboViewModel> BezerroMachoeLista { get; set; } = new List<CboViewModel> {
        new CboViewModel(1,"Descartado após o nascimento"),
        new CboViewModel(2,"Vendido após a desmama"),
        new CboViewModel(3,"Recriado até tornar-se garrote ou boi gordo")
        };

        CboViewModel _c6_4_6_1Selected;
        CboViewModel _c6_4_8_1Selected;

        /// <summary>
        /// Each setter stores the item, writes its Id (null when cleared) into the model, then
        /// raises the change.
        /// </summary>
        public CboViewModel c6_4_6_1Selected
        {
            get { return _c6_4_6_1Selected; }
            set
            {
                _c6_4_6_1Selected = value;
                DiagnosticoLeite.c6_4_6_1 = value?.Id;
                RaisePropertyChanged(nameof(c6_4_6_1Selected));
            }
        }

        public CboViewModel c6_4_8_1Selected
        {
            get { return _c6_4_8_1Selected; }
            set
            {
                _c6_4_8_1Selected = value;
                DiagnosticoLeite.c6_4_8_1 = value?.Id;
                RaisePropertyChanged(nameof(c6_4_8_1Selected));
            }
        }

        public DiagnosticoLeite0306ManejoReprodutivoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }    
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
           
            // The lookups go through the setters, so a stored Id with no match writes null back
            // into the model.
            c6_4_6_1Selected = NaotemcriterioIdadePesoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c6_4_6_1);
            c6_4_8_1Selected = BezerroMachoeLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c6_4_8_1);
        }
      
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoLeite.situacao_06 = this.CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {

            return new DiagnosticoBovinoculturaLeiteValidacaoService(DiagnosticoLeite).Validar06();
           
        }
    }
}
