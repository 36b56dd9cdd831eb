/*
 * Backs section 1 of the standard diagnosis form. A picker maps the producer's origin to a numeric
 * code on DiagnosticoPadrao. On leaving the page, the completion status for the section is stored
 * from five fill checks.
 */
using NorviMex.Core.Models.DTO;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class Diagnostico0301FormularioPadraoPageViewModel : DiagnosticoPadraoViewModelGenerico
    {
        private CboViewModel _origemprodutorSelected;
        /// <summary>
        /// The picker's options; only the numeric Id (1 to 3) is stored on the model.
        /// </summary>
        public List<CboViewModel> OrigemprodutorLista { get; set; } = new List<CboViewModel>()
        {
            new CboViewModel(1, "PRÓPRIO MUNICÍPIO DA PROPRIEDADE"),
            new CboViewModel(2, "OUTRO MUNICÍPIO NO MATO GROSSO DO SUL"),
            new CboViewModel(3, "OUTRO ESTADO")
        };

        public Diagnostico0301FormularioPadraoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            Title = "1. Formulário Padrão";
        }

        /// <summary>
        /// Writes straight through to DiagnosticoPadrao.origemprodutor, so clearing the picker
        /// stores null and marks that field unfilled.
        /// </summary>
        public CboViewModel origemprodutorSelected
        {
            get { return _origemprodutorSelected; }
            set
            {
                _origemprodutorSelected = value;
                DiagnosticoPadrao.origemprodutor = value?.Id;
                base.RaisePropertyChanged();
            }
        }

        #region --- Overrides ---

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            
            // Runs after the base navigation so the picker shows the stored code; a null or
            // unknown code leaves nothing selected.
            origemprodutorSelected = OrigemprodutorLista.SingleOrDefault(c => c.Id == DiagnosticoPadrao?.origemprodutor);
        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Stores the status before the base handler runs, so the updated situacao_01 is
            // already on the model at that point.
            DiagnosticoPadrao.situacao_01 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        /// <summary>
        /// A field counts as filled when it holds a value; for distanciamunicipio an empty string
        /// counts as unfilled.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            return new[] {
                DiagnosticoPadrao.datadiagnostico.HasValue, 
                DiagnosticoPadrao.origemprodutor.HasValue,
                DiagnosticoPadrao.conhecimentoinformatica != null,
                !string.IsNullOrEmpty(DiagnosticoPadrao.distanciamunicipio),
                DiagnosticoPadrao.rotaacesso != null,
            };
        }
        #endregion
    }
}
