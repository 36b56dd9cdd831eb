/*
 * Shows the photos of one event and deletes a chosen photo after confirmation. The event arrives
 * under the "model" navigation parameter, and OnNavigatedTo stores it and loads the list. Both the
 * delete path and the refresh read Evento.eventoid, so OnNavigatedTo must run first. A delete asks
 * once for confirmation and asks again if the photo is the earliest unsynchronized one. It then
 * deletes through the photo service, shows a short toast and reloads the list.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Poco;
using NorviMex.Core.Services.EventoFoto;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorviMex.ViewModels
{
    public class EventoVisualizar_ExcluirFotoViewModel : ViewModelBase 
    {
        private readonly IPageDialogService _pageDialogService;
        private ObservableCollection<EventoFoto> _ListaImagens;
        public ObservableCollection<EventoFoto> ListaImagens
        {
            get { return _ListaImagens; }
            set { SetProperty(ref _ListaImagens, value); }
        }

        private EventoPoco _evento;
        public EventoPoco Evento
        {
            get { return _evento; }
            set { SetProperty(ref _evento, value); }
        }

        public DelegateCommand<EventoFoto> BtnExcluirFotoCommand { get; set; }
        
        public EventoVisualizar_ExcluirFotoViewModel(
            INavigationService navigationService
            , IPageDialogService pageDialogService) : base(navigationService) 
        {
            this._pageDialogService = pageDialogService;
            this.BtnExcluirFotoCommand = new DelegateCommand<EventoFoto>(BtnExcluirFoto);
            this.BtnVoltarCommand = new DelegateCommand(async () => await VoltarCommand());
        }

        /// <summary>
        /// Runs as async void from the command, so nothing awaits it. Answering "Não" at either
        /// prompt returns before anything is deleted.
        /// </summary>
        public async void BtnExcluirFoto(EventoFoto item)
        {
            if (await _pageDialogService.DisplayAlertAsync("Confirmar exclusão da foto?", "", "Sim", "Não"))
            {
                // The earliest photo is looked up only among this event's unsynchronized photos
                // and matched by datahora. With unsynchronized photos at 08:00 and 09:00, deleting
                // the 08:00 one triggers the second prompt. With an empty list, FirstOrDefault
                // yields null, the comparison is false and no second prompt appears.
                var lista = RepositoryWrapper.EventoFotoRepository.ObterTodasAsFotosSemSincronizar(Evento.eventoid);
                if (lista.OrderBy(c => c.datahora).FirstOrDefault()?.datahora == item.datahora)
                {
                    if (!await _pageDialogService.DisplayAlertAsync("Alerta", "Essa é a primeira foto (a foto do início do agendamento). Você confirma a exclusão da primeira foto?", "Sim", "Não"))
                        return;
                }

                new ExcluirEventoFotoComOsArquivosService(RepositoryWrapper.EventoFotoRepository).Excluir(item);
                Acr.UserDialogs.UserDialogs.Instance.Toast(new Acr.UserDialogs.ToastConfig("Foto excluída.").SetDuration(1000).SetBackgroundColor(System.Drawing.Color.FromName("#006438")));
                // Rebuilding the collection replaces the bound list, so the deleted photo drops
                // out of the view.
                AtualizaListaImagens();
            }
        }

        public DelegateCommand BtnVoltarCommand { get; set; }
        private async Task VoltarCommand()
        {
            await NavigationService.GoBackAsync();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The caller must pass an EventoPoco under "model", because the refresh below reads
            // its eventoid.
            Evento = parameters["model"] as EventoPoco;
            AtualizaListaImagens();
        }


        private void AtualizaListaImagens()
        {
            // Loads every stored photo and filters by event in memory, including photos that are
            // already synchronized.
            ListaImagens = RepositoryWrapper.EventoFotoRepository.ObterTodos().Where(c => c.eventoid == Evento.eventoid).ToObservableCollection();
        }
    }
}
