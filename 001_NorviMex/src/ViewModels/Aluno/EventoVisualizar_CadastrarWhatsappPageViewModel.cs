/*
 * View model for registering a WhatsApp number on an event. It loads the event by the "eventoid"
 * parameter, and saving checks the number's length, flags the event for update, stores it through
 * the repository and returns to the previous page with the event id.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System;

namespace NorviMex.ViewModels.Aluno
{
    public class EventoVisualizar_CadastrarWhatsappPageViewModel : ViewModelBase
    {
        #region [Fields]
        Prism.Services.IPageDialogService _pageDialogService;
        Evento _Evento;
        #endregion

        #region [Properties]
        public Evento Evento
        {
            get { return _Evento; }
            set { SetProperty(ref _Evento, value); }
        }
        #endregion

        public EventoVisualizar_CadastrarWhatsappPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            _pageDialogService = pageDialogService;

            BtnSalvarComando = new DelegateCommand(SalvarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);
        }

        #region[Comandos]
        public DelegateCommand BtnSalvarComando { get; set; }
        public async void SalvarComando()
        {
            // Values shorter than 15 characters, or empty, are rejected with an alert, and nothing
            // is saved.
            if (String.IsNullOrEmpty(Evento.whatsapp) || Evento.whatsapp.Length < 15)
            {
                await _pageDialogService.DisplayAlertAsync("Alerta", "Número de Whatsapp inválido.", "Ok");
                return;
            }

            // Marks the event so its WhatsApp number is recorded as needing an update before the
            // repository write.
            Evento.isatualizarwhatsapp = true;
            RepositoryWrapper.EventoRepository.Alterar(Evento);

            await _pageDialogService.DisplayAlertAsync("Alerta", "Whatsapp cadastrado com sucesso!", "Ok");
            // The previous page receives "atualizar" as true together with the event id.
            await NavigationService.GoBackAsync(new NavigationParameters() { { "atualizar", true }, { "eventoid", Evento.eventoid } });
        }

        public DelegateCommand BtnCancelarComando { get; set; }
        public async void CancelarComando()
        {
            await NavigationService.GoBackAsync();
        }
        #endregion

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The direct cast requires "eventoid" to be present and to hold an Int32.
            Int32 eventoid = (Int32)parameters["eventoid"];
            Evento = RepositoryWrapper.EventoRepository.ObterUnico(eventoid);
        }
    }


}
