/*
 * Shows the user's agenda of events, read from the local EventoRepository each time the page is
 * navigated to. The refresh command, when the device has internet access, syncs from the server
 * through SincronizarDoServidorParaAppService and then reloads the list; without access it only
 * shows an alert. Tapping an event navigates to EventoVisualizarPage carrying that event as a
 * parameter. Refresh attempts and refresh failures are written to the log repository under the
 * current user's id.
 */
using NorviMex.Core.Models.Poco;
using Prism.Commands;
using Prism.Navigation;
using GARSAREL.Framework.Util.Extensions;
using NorviMex.Core.Service;
using Xamarin.Essentials;
using Acr.UserDialogs;
using NorviMex.Helpers;
using NorviMex.Core.Repository;
using Prism.Services;
using Newtonsoft.Json.Linq;
using System.Collections.ObjectModel;
using GARSAREL.Framework.Util;

namespace NorviMex.ViewModels
{
    public class EventosPageViewModel : ViewModelBase
    {
        ObservableCollection<EventoPoco> _Evento;
        private readonly IPageDialogService _pageDialogService;

        public ObservableCollection<EventoPoco> Eventos
        {
            get { return _Evento; }
            set { SetProperty(ref _Evento, value); }
        }
        /// <summary>
        /// Read once when the view model is built; it is a plain auto-property, so later changes to
        /// Pessoa.Imagem do not reach the view.
        /// </summary>
        public string ImagemPessoa { get; set; } = Pessoa.Imagem;

        public EventosPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService)
        {
            _pageDialogService = pageDialogService;
            Title = "Agenda";
            AtualizarEventosCommand = new DelegateCommand(ComandoAtualizarEventos);
            VisualizarEventoCommand = new DelegateCommand<EventoPoco>(ComandoVisualizarEvento);
        }
        public DelegateCommand AtualizarEventosCommand { get; set; }
        public async void ComandoAtualizarEventos()
        {
            using (Utils.Loading())
            {
                Utils.ShowLoading();
                // Logged before the connectivity check, so every refresh tap is recorded,
                // including offline ones.
                RepositoryWrapper.LogRepository.Incluir (LogRepository.MarcadorEnum.AtualizarEventos, Utils.LogGenerico(), Pessoa.UsuarioId);

                if (Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    try
                    {
                        // The server sync is given both the remote and local repository wrappers
                        // plus the person and user ids; it only runs when NetworkAccess reports
                        // Internet.
                        var servico = new SincronizarDoServidorParaAppService(await RepositoryRestfulWrapper, RepositoryWrapper, Pessoa.PessoaId, Pessoa.UsuarioId);
                        await servico.AtualizarAsync();
                        await _pageDialogService.DisplayAlertAsync("Sucesso!", "Operação realizada com sucesso!", "Ok");
                        // Reloaded only after the sync and the success alert both complete, so an
                        // exception in either leaves the previously shown list untouched.
                        Eventos = RepositoryWrapper.EventoRepository.ObterTodosEventoPoco(Pessoa.UsuarioId).ToObservableCollection();
                    }
                    catch (System.Exception ex)
                    {
                        UserDialogs.Instance.ShowLoading("Ocorreu um erro ao tentar realizar a operação desejada!", MaskType.Black);
                        await _pageDialogService.DisplayAlertAsync("Erro!", "Ocorreu um erro ao tentar realizar a operação desejada!", "Ok");
                        // The exception message is stored under the error marker, separate from
                        // the attempt logged earlier.
                        RepositoryWrapper.LogRepository.Incluir (LogRepository.MarcadorEnum.AtualizarEventosErro, ex.Message, Pessoa.UsuarioId);
                    }
                }
                else {
                    await _pageDialogService.DisplayAlertAsync("Erro", "Por favor, ative a internet Wi-Fi ou 3g/4g para continuar com a atualização da sua agenda.", "Ok");
                }
            }
        }

        public DelegateCommand<EventoPoco> VisualizarEventoCommand { get; set; }

        public async void ComandoVisualizarEvento(EventoPoco item)
        {
            // The tapped event travels under the key "EventoPoco", so the target page must read it
            // back by that same key.
            var navigationParams = new NavigationParameters
            {
                { nameof(EventoPoco), item }
            };
            await NavigationService.NavigateAsync("EventoVisualizarPage", navigationParams);
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Every arrival on the page rebuilds the collection from the local repository alone,
            // without touching the network.
            Eventos = RepositoryWrapper.EventoRepository.ObterTodosEventoPoco( Pessoa.UsuarioId).ToObservableCollection();

        }
    }
}
