/*
 * Popup that cancels one check-in or check-out registration. OnNavigatedTo takes the registration
 * and its event from the parameters sent by the event page. Enviar checks the reason and runs
 * CancelarRegistroPontoService; on success it saves and goes back with atualizar, so the event
 * page reloads from the repository. Cancelar goes back without changes.
 */
using NorviMex.Core;
using NorviMex.Core.Models;
using NorviMex.Core.Models.Poco;
using NorviMex.Core.Services.RegistroDePonto;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class EventoVisualizar_CancelarRegistroPopupViewModel : ViewModelBase
    {
        private readonly IPageDialogService _pageDialogService;

        public DelegateCommand BtnCancelarComando { get; set; }
        public DelegateCommand BtnEnviarComando { get; set; }

        public EventoVisualizar_CancelarRegistroPopupViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService)
            : base(navigationService)
        {
            BtnEnviarComando = new DelegateCommand(EnviarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);
            _pageDialogService = pageDialogService;
        }

        private Evento _evento;
        public Evento Evento { get => _evento; set => SetProperty(ref _evento, value); }

        private EventoRegistro _eventoRegistro;
        public EventoRegistro EventoRegistro { get => _eventoRegistro; set => SetProperty(ref _eventoRegistro, value); }

        public async void EnviarComando()
        {
            // The reason must have at least five characters: "abcd" is rejected with an alert,
            // while "abcde" goes on to the service.
            if (string.IsNullOrEmpty(EventoRegistro.motivocancelamento) || EventoRegistro.motivocancelamento.Length < 5)
            {
                await _pageDialogService.DisplayAlertAsync("Alerta", "Preencha o motivo do cancelamento.", "Ok");
                return;
            }

            var cancelarRegistroPontoService = new CancelarRegistroPontoService(Evento, EventoRegistro);

            cancelarRegistroPontoService.Cancelar();

            // The registration is saved only when the cancellation returns Sem_erro; any other
            // situation is shown as an error and nothing is saved.
            if (cancelarRegistroPontoService.Situacao == Core.Models.Enums.MensagemErroEnum.Sem_erro)
            {
                cancelarRegistroPontoService.Salvar(RepositoryWrapper);

                await _pageDialogService.DisplayAlertAsync("Alerta", "Registro cancelado.", "Ok");

                // atualizar true makes the event page's OnNavigatedTo reload the event, taking the
                // id from this EventoPoco.
                await NavigationService.GoBackAsync(new NavigationParameters {
                    { "atualizar", true }, { "EventoPoco", new EventoPoco(_evento, 0, 0) } });
            }
            else
            {
                await _pageDialogService.DisplayAlertAsync("Erro", cancelarRegistroPontoService.Situacao.ToMensagemTexto(), "Ok");
            }
        }

        public async void CancelarComando()
        {
            await NavigationService.GoBackAsync();
        }

        /// <summary>
        /// Both keys are read with as, so a value of another type becomes null; EnviarComando needs
        /// EventoRegistro set.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            EventoRegistro = parameters["EventoRegistro"] as EventoRegistro;
            Evento = parameters["Evento"] as Evento;
        }
    }
}
