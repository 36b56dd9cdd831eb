/*
 * Lists the logged-in user's properties for follow-ups and diagnostics, and opens the panel page
 * for the one tapped.
 */
using NorviMex.Core;
using NorviMex.Core.Models.Poco;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using GARSAREL.Framework.Util.Extensions;
using System.Collections.ObjectModel;


namespace NorviMex.ViewModels
{
    public class Diagnostico01ProdutorViewModel : ViewModelBase
    {
        private ObservableCollection<DiagnosticoPoco> _ListaPropriedades;
        public ObservableCollection<DiagnosticoPoco> ListaPropriedades
        {
            get => _ListaPropriedades;
            set => SetProperty(ref _ListaPropriedades, value);
        }

        public Diagnostico01ProdutorViewModel(INavigationService navigationService)
            : base(navigationService)
        {
            Title = "Acompanhamentos e Diagnósticos";
            VisualizarEventoCommand = new DelegateCommand<DiagnosticoPoco>(ComandoVisualizarEvento);
        }

        public DelegateCommand<DiagnosticoPoco> VisualizarEventoCommand { get; set; }
        /// <summary>
        /// Passes the tapped item together with atualizar = true to
        /// Diagnostico02ProdutorPainelPage.
        /// </summary>
        public async void ComandoVisualizarEvento(DiagnosticoPoco item) => await NavigationService.NavigateAsync("Diagnostico02ProdutorPainelPage", new NavigationParameters { { "atualizar", true }, { "DiagnosticoPoco", item } });

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Reloaded on every arrival, so returning from the panel shows current data. The query
            // is filtered by the logged-in user's UsuarioId.
            ListaPropriedades = RepositoryWrapper.DiagnosticoPadraoRepository.ObterTodasPropriedades(Pessoa.UsuarioId).ToObservableCollection();
        }
    }
}
