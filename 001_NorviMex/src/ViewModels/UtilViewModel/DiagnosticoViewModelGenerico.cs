/*
 * Shared base for diagnosis screens. It takes the DiagnosticoPoco from incoming navigation
 * parameters and puts it back into outgoing ones, so it travels between pages. It also provides
 * the yes/no option lists used by pickers, and derives a completion status from the per-section
 * flags each subclass supplies through Preenchimentos.
 */
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Models.Poco;
using Prism.Navigation;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.ViewModels.UtilViewModel
{
    public abstract class DiagnosticoViewModelGenerico : ViewModelBase
    {
        #region [Fields]
        protected readonly Prism.Services.IPageDialogService _pageDialogService;
        #endregion

        /// <summary>
        /// Yes/no options stored as the codes "S" and "N".
        /// </summary>
        public List<CboStrViewModel> SimNaoLista { get; set; } = new List<CboStrViewModel>() {
            new CboStrViewModel("S","Sim"),
            new CboStrViewModel("N", "Não")
        };

        /// <summary>
        /// The same choices stored as the numbers 1 and 0.
        /// </summary>
        public List<CboViewModel> SimNaoNumeralLista { get; set; } = new List<CboViewModel>() {
            new CboViewModel(1, "Sim"),
            new CboViewModel(0, "Não")
        };

        /// <summary>
        /// Adds "Não se aplica" as a third option whose stored value equals its label, while yes
        /// and no keep "S" and "N".
        /// </summary>
        public List<CboStrViewModel> SimNaoNaoSeAplicaLista { get; set; } = new List<CboStrViewModel>() {
            new CboStrViewModel("Não se aplica","Não se aplica"),
            new CboStrViewModel("S", "Sim"),
            new CboStrViewModel("N", "Não")
        };

        /// <summary>
        /// Labels only, for bindings that store the displayed text itself.
        /// </summary>
        public List<String> SimNaoNaoSeAplicaListaCompleto { get; set; } = new List<String>() {
            "Não se aplica",
            "Sim",
            "Não"
        };

        /// <summary>
        /// Filled in OnNavigatedTo and read by subclasses to find their records. It is null when
        /// the parameter is missing or of another type.
        /// </summary>
        protected DiagnosticoPoco Diagnostico;

        public DiagnosticoViewModelGenerico(INavigationService navigationService, Prism.Services.IPageDialogService pageDialogService) : base(navigationService)
        {
            _pageDialogService = pageDialogService;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Diagnostico = parameters["DiagnosticoPoco"] as DiagnosticoPoco;

            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Returns the same object to the next page, so changes made to it here are carried
            // along.
            parameters.Add("DiagnosticoPoco", Diagnostico);
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Each subclass returns one flag per section, true when that section is filled.
        /// CalculaSituacao reduces these flags to a status.
        /// </summary>
        public abstract bool[] Preenchimentos();

        /// <summary>
        /// All flags true gives Completo, some true gives Parcial, and none gives Pendente. For
        /// example, {true, false, true} is Parcial. An empty array counts as Completo, because All
        /// is true when there are no elements.
        /// </summary>
        protected SituacaoPreenchimentoDiagnosticoEnum CalculaSituacao()
        {
            bool[] dadosPreenchidos = Preenchimentos();

            if (dadosPreenchidos.All(c => c == true))
            {
                return SituacaoPreenchimentoDiagnosticoEnum.Completo;
            }
            else if (dadosPreenchidos.Any(c => c == true))
            {
                return SituacaoPreenchimentoDiagnosticoEnum.Parcial;
            }
            else
            {
                return SituacaoPreenchimentoDiagnosticoEnum.Pendente;
            }
        }
    }
}
