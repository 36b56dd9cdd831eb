/*
 * Binds four question pickers of the dairy diagnosis to the shared DiagnosticoLeite model and
 * records the page's status when the user leaves. Two picker lists are local, and two questions
 * reuse the inherited SimNaoNumeralLista. On arrival, each picker is re-selected from its stored
 * Id after the base handling. On leaving, situacao_03 is set from CalculaSituacao before the base
 * handling, and Preenchimentos returns the result of Validar03.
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
    public class DiagnosticoLeite0303AlimentacaoPageViewModel : UtilViewModel.DiagnosticoLeiteViewModelGenerico
    {
        /// <summary>
        /// Options with Ids 0 to 2 for c6_1_2_1. Each list's Ids must be distinct for the
        /// SingleOrDefault lookups.
        /// </summary>
        public List<CboViewModel> NaousaAnotodoSecaLista { get; set; } = new List<CboViewModel> { new CboViewModel(0, "Não Usa"), new CboViewModel(1, "Ano todo"), new CboViewModel(2, "Período da seca") };
        /// <summary>
        /// Options with Ids 0 to 2 for c6_1_5_1.
        /// </summary>
        public List<CboViewModel> NaoSimadispoSimfornecidoLista { get; set; } = new List<CboViewModel> { new CboViewModel(0, "Não"), new CboViewModel(1, "Sim, à disposição no cocho"), new CboViewModel(2, "Sim, fornecido junto com o concentrado(ração)") };

        CboViewModel _c6_1_1_1Selected;
        CboViewModel _c6_1_2_1Selected;
        CboViewModel _c6_1_3_1Selected;
        CboViewModel _c6_1_5_1Selected;

        /// <summary>
        /// Stores the picked item, copies its Id into the model (null when cleared), then raises
        /// the change. The three setters below repeat this for their own fields.
        /// </summary>
        public CboViewModel c6_1_1_1Selected
        {
            get { return _c6_1_1_1Selected; }
            set
            {
                _c6_1_1_1Selected = value;
                DiagnosticoLeite.c6_1_1_1 = value?.Id;
                RaisePropertyChanged(nameof(c6_1_1_1Selected));
            }
        }

        public CboViewModel c6_1_2_1Selected
        {
            get { return _c6_1_2_1Selected; }
            set
            {
                _c6_1_2_1Selected = value;
                DiagnosticoLeite.c6_1_2_1 = value?.Id;
                RaisePropertyChanged(nameof(c6_1_2_1Selected));
            }
        }

        public CboViewModel c6_1_3_1Selected
        {
            get { return _c6_1_3_1Selected; }
            set
            {
                _c6_1_3_1Selected = value;
                DiagnosticoLeite.c6_1_3_1 = value?.Id;
                RaisePropertyChanged(nameof(c6_1_3_1Selected));
            }
        }

        public CboViewModel c6_1_5_1Selected
        {
            get { return _c6_1_5_1Selected; }
            set
            {
                _c6_1_5_1Selected = value;
                DiagnosticoLeite.c6_1_5_1 = value?.Id;
                RaisePropertyChanged(nameof(c6_1_5_1Selected));
            }
        }

        public DiagnosticoLeite0303AlimentacaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Each picker must be matched against the same list the view binds it to, or the
            // stored Id selects the wrong label or nothing. Unmatched or null Ids leave the picker
            // empty and write null back through the setter.
            c6_1_1_1Selected = SimNaoNumeralLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c6_1_1_1);
            c6_1_2_1Selected = NaousaAnotodoSecaLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c6_1_2_1);
            c6_1_3_1Selected = SimNaoNumeralLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c6_1_3_1);
            c6_1_5_1Selected = NaoSimadispoSimfornecidoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c6_1_5_1);

        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Computed before the base handling, so that handling sees the updated situacao_03.
            DiagnosticoLeite.situacao_03 = this.CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }


        public override bool[] Preenchimentos()
        {
           
            return new DiagnosticoBovinoculturaLeiteValidacaoService(DiagnosticoLeite).Validar03();        
          
        }
    }
}
