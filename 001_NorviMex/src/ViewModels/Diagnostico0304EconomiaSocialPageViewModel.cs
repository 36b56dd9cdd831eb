/*
 * Backs section 4, economy and social, of the standard diagnosis. Five yes/no pickers, all filled
 * from the base's SimNaoLista, write their string Id straight to DiagnosticoPadrao. OnNavigatedTo
 * restores every picker from the stored codes after the base navigation runs. OnNavigatedFrom
 * stores situacao_04 from seven fill checks, several of which are conditional on a "N" answer.
 */
using NorviMex.Core.Models.DTO;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class Diagnostico0304EconomiaSocialPageViewModel : DiagnosticoPadraoViewModelGenerico
    {
        private CboStrViewModel _maodeobracontratadaSelected;
        private CboStrViewModel _maodeobrafamiliarSelected;
        private CboStrViewModel _funcionariocapacitacaoSelected;
        private CboStrViewModel _tipiodeassistenciatecnicaSelected;
        private CboStrViewModel _provenientedapropriedadeSelected;

        public Diagnostico0304EconomiaSocialPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            Title = "4. Economia / Social";
        }

        /// <summary>
        /// All five pickers follow one pattern: store the selection, copy its Id, or null when
        /// cleared, to the model, then raise the change for this property.
        /// </summary>
        public CboStrViewModel maodeobracontratadaSelected
        {
            get { return _maodeobracontratadaSelected; }
            set
            {
                _maodeobracontratadaSelected = value;
                DiagnosticoPadrao.maodeobracontratada = value?.Id;
                base.RaisePropertyChanged();
            }
        }

        public CboStrViewModel maodeobrafamiliarSelected
        {
            get { return _maodeobrafamiliarSelected; }
            set
            {
                _maodeobrafamiliarSelected = value;
                DiagnosticoPadrao.maodeobrafamiliar = value?.Id;
                base.RaisePropertyChanged();
            }
        }

        public CboStrViewModel funcionariocapacitacaoSelected
        {
            get { return _funcionariocapacitacaoSelected; }
            set
            {
                _funcionariocapacitacaoSelected = value;
                DiagnosticoPadrao.funcionariocapacitacao = value?.Id;
                base.RaisePropertyChanged();
            }
        }

        public CboStrViewModel tipiodeassistenciatecnicaSelected
        {
            get { return _tipiodeassistenciatecnicaSelected; }
            set
            {
                _tipiodeassistenciatecnicaSelected = value;
                DiagnosticoPadrao.tipiodeassistenciatecnica = value?.Id;
                base.RaisePropertyChanged();
            }
        }

        public CboStrViewModel provenientedapropriedadeSelected
        {
            get { return _provenientedapropriedadeSelected; }
            set
            {
                _provenientedapropriedadeSelected = value;
                DiagnosticoPadrao.provenientedapropriedade = value?.Id;
                base.RaisePropertyChanged();
            }
        }


        #region --- Overrides ---

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoPadrao.situacao_04 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);

        }
        /// <summary>
        /// The pickers are restored after the base handler so they reflect the model it provides; a
        /// null or unmatched code leaves a picker empty.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // SingleOrDefault throws if SimNaoLista holds two entries with the same Id.
            maodeobracontratadaSelected = SimNaoLista.SingleOrDefault(c => c.Id == DiagnosticoPadrao?.maodeobracontratada);
            maodeobrafamiliarSelected = SimNaoLista.SingleOrDefault(c => c.Id == DiagnosticoPadrao?.maodeobrafamiliar);
            funcionariocapacitacaoSelected = SimNaoLista.SingleOrDefault(c => c.Id == DiagnosticoPadrao?.funcionariocapacitacao);
            tipiodeassistenciatecnicaSelected = SimNaoLista.SingleOrDefault(c => c.Id == DiagnosticoPadrao?.tipiodeassistenciatecnica);
            provenientedapropriedadeSelected = SimNaoLista.SingleOrDefault(c => c.Id == DiagnosticoPadrao?.provenientedapropriedade);
        }

        /// <summary>
        /// A "N" answer makes its follow-up count needless, and any other answer requires it. For
        /// example, maodeobracontratada "S" with an empty maodeobraquantas gives false, and a null
        /// answer also gives false unless the count is filled.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            return new[] {
                DiagnosticoPadrao.maodeobracontratada == "N" || !string.IsNullOrEmpty(DiagnosticoPadrao.maodeobraquantas),
                DiagnosticoPadrao.maodeobrafamiliar == "N" || !string.IsNullOrEmpty(DiagnosticoPadrao.maodeobrafamiliarquantas),
                DiagnosticoPadrao.funcionariocapacitacao == "N" || !string.IsNullOrEmpty(DiagnosticoPadrao.qualinstituicao),
                !string.IsNullOrEmpty(DiagnosticoPadrao.tipiodeassistenciatecnica),
                !string.IsNullOrEmpty(DiagnosticoPadrao.assistenciatecnicaqual),
                !string.IsNullOrEmpty(DiagnosticoPadrao.integradogrupoorganizado),
                !string.IsNullOrEmpty(DiagnosticoPadrao.provenientedapropriedade)
            };
        }
        #endregion
    }
}
