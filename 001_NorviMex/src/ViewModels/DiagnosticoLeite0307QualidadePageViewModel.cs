/*
 * Binds four pickers, for c8_2_1 through c8_5_1, to the shared DiagnosticoLeite model, copying
 * each chosen Id into the model as it is set. Three use the inherited SimNaoNumeralLista and one
 * uses a local list. On arrival, all four are restored from their stored Ids after the base
 * handling. On leaving, situacao_07 is set from CalculaSituacao before the base handling, and
 * Preenchimentos returns the result of Validar07.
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
    public class DiagnosticoLeite0307QualidadePageViewModel : UtilViewModel.DiagnosticoLeiteViewModelGenerico
    {
        /// <summary>
        /// Options for c8_4_1 only, with Ids 1 to 3 and no 0, so a stored 0 or null leaves that
        /// picker empty.
        /// </summary>
        public List<CboViewModel> TodososdiasDe2em2Maisque2Lista { get; set; } = new List<CboViewModel> { new CboViewModel(1, "Todos os dias"), new CboViewModel(2, "De 2 em 2 dias"), new CboViewModel(3, "Mais de 2 em 2 dias") };

        /// <summary>
        /// These fields are declared in a different order from the restore calls. The order does
        /// not matter, because each field is set independently.
        /// </summary>
        CboViewModel _c8_4_1Selected;
        CboViewModel _c8_3_1Selected;
        CboViewModel _c8_2_1Selected;
        CboViewModel _c8_5_1Selected;

        /// <summary>
        /// Writes the item's Id, or null when cleared, into the model before raising the change.
        /// The other three setters repeat this.
        /// </summary>
        public CboViewModel c8_4_1Selected
        {
            get { return _c8_4_1Selected; }
            set
            {
                _c8_4_1Selected = value;
                DiagnosticoLeite.c8_4_1 = value?.Id;
                RaisePropertyChanged(nameof(c8_4_1Selected));
            }
        }

        public CboViewModel c8_3_1Selected
        {
            get { return _c8_3_1Selected; }
            set
            {
                _c8_3_1Selected = value;
                DiagnosticoLeite.c8_3_1 = value?.Id;
                RaisePropertyChanged(nameof(c8_3_1Selected));
            }
        }

        public CboViewModel c8_2_1Selected
        {
            get { return _c8_2_1Selected; }
            set
            {
                _c8_2_1Selected = value;
                DiagnosticoLeite.c8_2_1 = value?.Id;
                RaisePropertyChanged(nameof(c8_2_1Selected));
            }
        }

        public CboViewModel c8_5_1Selected
        {
            get { return _c8_5_1Selected; }
            set
            {
                _c8_5_1Selected = value;
                DiagnosticoLeite.c8_5_1 = value?.Id;
                RaisePropertyChanged(nameof(c8_5_1Selected));
            }
        }

        public DiagnosticoLeite0307QualidadePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }      

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            
            c8_2_1Selected = SimNaoNumeralLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c8_2_1);
            c8_3_1Selected = SimNaoNumeralLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c8_3_1);
            // For example, a stored c8_4_1 of 2 selects "De 2 em 2 dias" and writes 2 back, while
            // a missing match writes null.
            c8_4_1Selected = TodososdiasDe2em2Maisque2Lista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c8_4_1);
            c8_5_1Selected = SimNaoNumeralLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c8_5_1);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoLeite.situacao_07 = this.CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Builds a new validation service over the current DiagnosticoLeite on each call.
        /// </summary>
        public override bool[] Preenchimentos()
        {


            return new DiagnosticoBovinoculturaLeiteValidacaoService(DiagnosticoLeite).Validar07();
        }
    }
}
