/*
 * Shows the current horticulture diagnostic's "ondevende" answer rows as toggles and stores each
 * toggle at once. A tap flips the row's isselecionado flag, saves the row with Alterar, then
 * reloads the whole list from the repository. The view therefore shows the stored state rather
 * than only the in-memory change. On leaving, the base class recomputes situacao_03 before the
 * base leave handling runs.
 */
using NorviMex.Core.Models;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura0303MercadoProcessamentoPageViewModel : DiagnosticoHorticulturaViewModelGenerico
    {
        private ObservableCollection<educturmadiagnosticohorticulturaopcaoresposta> _OpcoesOndeVende;
        public ObservableCollection<educturmadiagnosticohorticulturaopcaoresposta> OpcoesOndeVende
        {
            get => _OpcoesOndeVende;
            set => SetProperty(ref _OpcoesOndeVende, value);
        }
        
        public DiagHorticultura0303MercadoProcessamentoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            OpcoesOndeVendeSelected = new DelegateCommand<educturmadiagnosticohorticulturaopcaoresposta>(LocalVendeCommand);
        }

        public DelegateCommand<educturmadiagnosticohorticulturaopcaoresposta> OpcoesOndeVendeSelected { get; set; }

        /// <summary>
        /// Example: a row with isselecionado false becomes true and is saved. The list is then
        /// replaced by a fresh query that returns the row with the new flag. Only existing rows are
        /// updated here; none are created.
        /// </summary>
        public void LocalVendeCommand(educturmadiagnosticohorticulturaopcaoresposta educturmadiagnosticohorticulturaopcaoresposta)
        {
            educturmadiagnosticohorticulturaopcaoresposta.isselecionado = !educturmadiagnosticohorticulturaopcaoresposta.isselecionado;
            RepositoryWrapper.DiagnosticoHorticulturaOpcaoRespostaRepository.Alterar(educturmadiagnosticohorticulturaopcaoresposta);
            // Assigning a new collection goes through SetProperty, so bound views receive the
            // reloaded rows.
            CarregarOpcoesOndeVende();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Loaded on arrival, once the base has read the diagnostic.
            base.OnNavigatedTo(parameters);
            CarregarOpcoesOndeVende();
        }

        /// <summary>
        /// Only this diagnostic's answers with code "ondevende".
        /// </summary>
        private void CarregarOpcoesOndeVende()
        {
            this.OpcoesOndeVende = RepositoryWrapper.DiagnosticoHorticulturaOpcaoRespostaRepository.ObterTodos()
                .Where(c => c.diagnosticohorticulturaid == DiagnosticoHorticultura.diagnosticohorticulturaid && c.codigopergunta == "ondevende").ToObservableCollection();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Computed before base.OnNavigatedFrom, so the new value is already on the diagnostic
            // while the base leave handling runs.
            DiagnosticoHorticultura.situacao_03 = base.CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            return new bool[] { true };
        }
    }
}
