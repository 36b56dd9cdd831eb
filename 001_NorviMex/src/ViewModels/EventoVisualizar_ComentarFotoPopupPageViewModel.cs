/*
 * Popup that saves the observation of one event photo: the EventoFoto received on navigation is
 * written back with EventoFotoRepository.Alterar, a confirmation is shown and the popup closes;
 * Cancelar closes it without writing.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class EventoVisualizar_ComentarFotoPopupPageViewModel : ViewModelBase
    {
        private readonly IPageDialogService _pageDialogService;

        public DelegateCommand BtnCancelarComando { get; set; }
        public DelegateCommand BtnEnviarComando { get; set; }

        public EventoVisualizar_ComentarFotoPopupPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService)
            : base(navigationService)
        {
            BtnEnviarComando = new DelegateCommand(EnviarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);
            _pageDialogService = pageDialogService;
        }

        private EventoFoto _eventoFoto;
        public EventoFoto EventoFoto { get => _eventoFoto; set => SetProperty(ref _eventoFoto, value); }

        public async void EnviarComando()
        {
            RepositoryWrapper.EventoFotoRepository.Alterar(EventoFoto);

            await _pageDialogService.DisplayAlertAsync("Alerta", "Observação cadastrado com sucesso.", "Ok");
            // The empty parameters carry no atualizar flag, so the event page does not reload the
            // event but still refreshes its registrations and photos in OnNavigatedTo.
            await NavigationService.GoBackAsync(new NavigationParameters());
        }

        public async void CancelarComando()
        {
            await NavigationService.GoBackAsync();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only this key is read; the Evento sent alongside it is not used here.
            EventoFoto = parameters["EventoFoto"] as EventoFoto;
        }
    }
}
