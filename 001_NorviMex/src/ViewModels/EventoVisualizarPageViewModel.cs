/*
 * Drives the event detail screen: it loads one event by id and shows its active check-in/check-out
 * registrations and its photos. From here the user can register a check-in or check-out with a GPS
 * position, take, comment on and delete photos, cancel a registration, and open the student and
 * WhatsApp screens. OnNavigatedTo must run first, since it fills _evento and the EventoPoco
 * wrapper that every command reads. Check-in and check-out go through RegistrarPontoService:
 * Validar, then location permission, GPS state and a position fix, then ConfirmarAcao, after which
 * the button image and the registration list are refreshed. On returning from the popups opened
 * here, OnNavigatedTo reloads both lists.
 */
using NorviMex.Core;
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Models.Poco;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.RegistroDePonto;
using NorviMex.Core.Services.EventoFoto;
using NorviMex.Core.Services.RegistroDePonto;
using NorviMex.Helpers;
using NorviMex.Views;
using NorviMex.Views.Aluno;
using Plugin.Geolocator;
using Plugin.Media;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using GARSAREL.Framework.XamarinSqLite.Interface;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;

namespace NorviMex.ViewModels
{
    public class EventoVisualizarPageViewModel : ViewModelBase
    {
        private readonly IPageDialogService _pageDialogService;
        /// <summary>
        /// Event entity loaded from EventoRepository in OnNavigatedTo; it is passed to the ponto
        /// and photo services, while the bound Evento property wraps it for the view.
        /// </summary>
        private Evento _evento;

        private EventoPoco _eventoPoco;
        /// <summary>
        /// Bindable wrapper built from _evento with two zero arguments; photo names, repository
        /// filters and several navigation parameters read eventoid, evfcod and chave from it rather
        /// than from _evento.
        /// </summary>
        public EventoPoco Evento
        {
            get { return _eventoPoco; }
            set
            {
                SetProperty(ref _eventoPoco, value);
            }
        }

        public EventoVisualizarPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService)
        {
            _pageDialogService = pageDialogService;
            Title = "Agendamento";

            BtnCheckinCheckoutCommand = new DelegateCommand(CheckinCheckoutEvento);
            BtnCameraCommand = new DelegateCommand(async () => await BtnCameraEvento());
            BtnExcluirFotoCommand = new DelegateCommand(async () => await BtnExcluirFoto());

            // These two use Xamarin.Forms Command<T> so the tapped registration or photo arrives
            // as the command parameter.
            BtnCancelarCheckinOuCheckoutCommand = new Command<EventoRegistro>(CancelarCheckinOuCheckoutCommand);
            BtnEditarFotoCommand = new Command<EventoFoto>(EditarFotoCommand);

            BtnCadastrarAlunosCommand = new DelegateCommand(async () => await CadastrarAlunosCommandAsync());
            BtnCadastrarWhatsappCommand = new DelegateCommand(async () => await CadastrarWhatsappCommand());
        }

        #region BTN Checkin/Checkout
        /// <summary>
        /// Image file name for the check-in/check-out button, set only through
        /// MudaSituacaoBotaoCheckinCheckout.
        /// </summary>
        private string _BtnCheckinCheckoutImagem;
        public string BtnCheckinCheckoutImagem
        {
            get { return _BtnCheckinCheckoutImagem; }
            set { SetProperty(ref _BtnCheckinCheckoutImagem, value); }
        }

        public DelegateCommand BtnCheckinCheckoutCommand { get; set; }

        /// <summary>
        /// async void, so no exception can reach the caller; the confirmation dialog is outside the
        /// try, and everything after it ends in the catch below.
        /// </summary>
        public async void CheckinCheckoutEvento()
        {
            var result = await _pageDialogService.DisplayAlertAsync("Confirmar solicitação?",
                "", "Sim", "Não");

            if (result)
            {
                RegistrarPontoService registrarPonto = null;

                // The loading scope is disposed on leaving the block, including on each early
                // return and on the catch path.
                using (Utils.Loading())
                {
                    try
                    {

                        // Declared outside the try so the catch can restore the button from its
                        // state; if this constructor throws, there is no state to restore.
                        registrarPonto = new RegistrarPontoService(_evento, RepositoryWrapper, Utils.Versao.Value, Utils.Identificacao.Value);

                        // When Validar fails, the service's Alerta is shown and nothing is
                        // recorded; for the manual-clock error the device's clock settings screen
                        // is also opened so the user can switch to automatic time.
                        var status = registrarPonto.Validar();
                        if (!status)
                        {
                            await Utils.DisplayAlertAsync(_pageDialogService, registrarPonto.Alerta);

                            if (registrarPonto.RegistrarPonto.MensagemErroEnum == MensagemErroEnum.Relogio_configurado_como_manual)
                                DependencyService.Get<IUtilRelogio>().AbrirTelaDeConfiguracaoParaAtivacaoManualDoRelogioAutomatico();

                            return;
                        }

                        // Each later stop either restores the button from
                        // registrarPonto.RegistrarPonto.SituacaoEventoEnum or leaves this value in
                        // place.
                        MudaSituacaoBotaoCheckinCheckout(SituacaoEventoEnum.Pendente);

                        if (!await Utils.PossuiPermissao(Permission.Location))
                        {
                            MudaSituacaoBotaoCheckinCheckout(registrarPonto.RegistrarPonto.SituacaoEventoEnum);
                            return;
                        }

                        var utilGps = DependencyService.Get<IUtilGps>();
                        if (!utilGps.IsGpsAtivo)
                        {
                            await _pageDialogService.DisplayAlertAsync("Alerta",
                                "Seu GPS não está ativo, por favor ative o GPS para continuar.", "Ok");
                            utilGps.AbrirTelaDeConfiguracaoParaAtivacaoManualDoGps();
                            // This return leaves the button in the Pendente state, and Pendente
                            // has no image case in MudaSituacaoBotaoCheckinCheckout.
                            return;
                        }

                        // Accuracy target of 500 for the plugin; the fix waits up to 40 seconds,
                        // passes no cancellation token and asks for heading as well.
                        CrossGeolocator.Current.DesiredAccuracy = 500;
                        var position = await CrossGeolocator.Current.GetPositionAsync(TimeSpan.FromSeconds(40), null, true);

                        // _qtdeerroobtergps counts consecutive fixes that came back null and
                        // persists across taps on this instance. Trace: failures one to four raise
                        // it from 0 to 4, and each one logs ErroAoDetectarLocalizacao and stops; a
                        // fifth null fix sees 4, falls through, resets the counter and records the
                        // action with zero coordinates.
                        if (position == null && _qtdeerroobtergps < 4)
                        {
                            _qtdeerroobtergps++;

                            RepositoryWrapper.LogRepository.Incluir(LogRepository.MarcadorEnum.ErroAoDetectarLocalizacao,
                                Utils.Versao.Value,
                                Utils.Identificacao.Value,
                                Pessoa.UsuarioId);

                            await _pageDialogService.DisplayAlertAsync("Erro", "Erro ao obter coordenadas de GPS. Verifique se o GPS está ativo.", "Ok");

                            return;
                        }
                        // Reached by a real position or by the null fix allowed after four
                        // failures; either way the next failure starts counting from zero again.
                        _qtdeerroobtergps = 0;

                        // Zero latitude, longitude and altitude, no timestamp and a false mock
                        // flag are passed when no position came back.
                        if (position == null)
                        {
                            registrarPonto.ConfirmarAcao(Pessoa.UsuarioId, 0, 0, false, null, 0);
                        }
                        else
                        {
                            registrarPonto.ConfirmarAcao(Pessoa.UsuarioId, position.Latitude,
                                position.Longitude, position.IsFromMockProvider, position.Timestamp,
                                position.Altitude);
                        }

                        // The button takes whatever situation the service computes after the
                        // action, and the registration list is reloaded so the new entry shows; a
                        // non-null Alerta after success is shown last.
                        MudaSituacaoBotaoCheckinCheckout(registrarPonto.RegistrarPonto.NovaSituacaoDoBotao());
                        AtualizaRegistros();

                        if (registrarPonto.Alerta != null)
                            await Utils.DisplayAlertAsync(_pageDialogService, registrarPonto.Alerta);
                    }
                    catch (Exception e)
                    {
                        // Any exception in the try lands here with the same GPS message; the
                        // button is restored only when the service was constructed.
                        await _pageDialogService.DisplayAlertAsync("Erro", "Erro ao obter coordenadas do GPS. Verifique se o GPS está ativo.", "Ok");
                        if (registrarPonto != null)
                            MudaSituacaoBotaoCheckinCheckout(registrarPonto.RegistrarPonto.SituacaoEventoEnum);
                    }
                }
            }
        }

        #endregion

        #region BTN EditarFoto
        public Command<EventoFoto> BtnEditarFotoCommand { get; set; }
        /// <summary>
        /// Opens the comment popup modally with the photo and the EventoPoco; the popup view model
        /// reads only the EventoFoto key.
        /// </summary>
        public async void EditarFotoCommand(EventoFoto eventoFoto)
        {
            await NavigationService.NavigateAsync(nameof(EventoVisualizar_ComentarFotoPopupPage),
                new NavigationParameters { { "EventoFoto", eventoFoto }, { "Evento", this.Evento } }, useModalNavigation: true);
        }

        #endregion

        #region BTN CancelarRegistro

        public Command<EventoRegistro> BtnCancelarCheckinOuCheckoutCommand { get; set; }
        /// <summary>
        /// CancelarRegistroAbrirModalMotivoService decides from the event, the registration and the
        /// repositories whether a cancellation may be requested. When it may, the popup receives
        /// both under the keys EventoRegistro and Evento, which its OnNavigatedTo reads; otherwise
        /// the service's Situacao is shown as text.
        /// </summary>
        public async void CancelarCheckinOuCheckoutCommand(EventoRegistro eventoRegistro)
        {
            var abrirModal = new CancelarRegistroAbrirModalMotivoService(_evento, eventoRegistro);

            if (abrirModal.PermiteAbrir(RepositoryWrapper))
            {
                await NavigationService.NavigateAsync(nameof(EventoVisualizar_CancelarRegistroPopupPage), 
                    new NavigationParameters { { "EventoRegistro", eventoRegistro }, { "Evento", this._evento } }, 
                    useModalNavigation: true);
            }
            else
            {
                await _pageDialogService.DisplayAlertAsync("Erro", abrirModal.Situacao.ToMensagemTexto(), "Ok");
            }
        }
        #endregion

        #region BTN Camera
        private ObservableCollection<EventoFoto> _ListaImagens;
        /// <summary>
        /// Consecutive null GPS fixes in CheckinCheckoutEvento; see the check there.
        /// </summary>
        private int _qtdeerroobtergps;

        public ObservableCollection<EventoFoto> ListaImagens
        {
            get { return _ListaImagens; }
            set { SetProperty(ref _ListaImagens, value); }
        }
        public DelegateCommand BtnCameraCommand { get; set; }

        /// <summary>
        /// Photo flow: the service's own rule first, then camera support, then the Photos
        /// permission, then the capture; only a returned file is saved and followed by a list
        /// reload. Any exception is logged under ErroAoTirarFoto with no message to the user.
        /// </summary>
        private async Task BtnCameraEvento()
        {
            try
            {
                var permiteTirarFotoService = new RegistraFotoService(_evento, RepositoryWrapper);

                if (!permiteTirarFotoService.PermiteTirarFoto())
                {
                    await App.Current.MainPage.DisplayAlert("Aviso", permiteTirarFotoService.MensagemErro, "OK");
                    return;
                }

                // The media plugin must be initialized before its camera capability flags are
                // read.
                await CrossMedia.Current.Initialize();

                if (!CrossMedia.Current.IsTakePhotoSupported || !CrossMedia.Current.IsCameraAvailable)
                {
                    await App.Current.MainPage.DisplayAlert("Aviso", "Nenhuma camera detectada", "OK");
                    return;
                }

                var permission = Permission.Photos;

                if (!await Utils.PossuiPermissao(permission))
                {
                    return;
                }

                // After Utils.PossuiPermissao the status is checked again; if it is still not
                // granted, the rationale prompt may be shown, then a request is made and its
                // result replaces status.
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);

                if (status != PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(permission))
                    {
                        await App.Current.MainPage.DisplayAlert(permission + " Permission Request", "abc", "OK");
                    }
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(permission);
                    status = results[permission];
                }

                // Only Denied and Unknown stop here; any other status continues to the camera.
                if (status == PermissionStatus.Denied || status == PermissionStatus.Unknown)
                {
                    await App.Current.MainPage.DisplayAlert("Aviso", "Você não pode continuar com essa funcionalidade.", "OK");
                    return;
                }

                // Rear camera, no cropping, not copied to the album, and scaled so the longer side
                // is at most 1400 pixels. Example: evfcod 3 and chave 10 give folder 3_10 and a
                // file named 10_3_ followed by a 14-digit local timestamp and .jpg.
                var file = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                {
                    DefaultCamera = Plugin.Media.Abstractions.CameraDevice.Rear,
                    AllowCropping = false,
                    SaveToAlbum = false,
                    Directory = Evento.evfcod + "_" + Evento.chave,
                    Name = Evento.chave + "_" + Evento.evfcod + "_" + $"{DateTime.Now:yyyyMMddHHmmss}" + ".jpg",
                    MaxWidthHeight = 1400,
                    PhotoSize = Plugin.Media.Abstractions.PhotoSize.MaxWidthHeight
                });

                // Null when the user leaves the camera without a photo, in which case nothing is
                // saved.
                if (file == null)
                    return;
                permiteTirarFotoService.SalvarFoto(file.Path);
                AtualizaListaImagens();
            }
            catch (Exception e)
            {
                RepositoryWrapper.LogRepository.Incluir(LogRepository.MarcadorEnum.ErroAoTirarFoto, e.Message);
            }

        }
        #endregion

        #region BTN ExcluirFotos
        public DelegateCommand BtnExcluirFotoCommand { get; set; }

        /// <summary>
        /// The delete check gets the event and its current stored photo count; when allowed, the
        /// delete page gets the EventoPoco under the key model, otherwise the service's
        /// MensagemErro is shown.
        /// </summary>
        private async Task BtnExcluirFoto()
        {
            var excluirFotoService = new PermiteAbrirModalExcluirFotoService(_evento, RepositoryWrapper.EventoFotoRepository.QtdeFotos(Evento.eventoid));
            if (excluirFotoService.IsPermite)
            {
                await NavigationService.NavigateAsync(nameof(EventoVisualizar_ExcluirFotoPage), new NavigationParameters { { "model", Evento } }, useModalNavigation: true);
            }
            else
            {
                await App.Current.MainPage.DisplayAlert("Aviso", excluirFotoService.MensagemErro, "OK");
            }
        }
        #endregion

        #region BTN CadastrarAlunos
        public DelegateCommand BtnCadastrarAlunosCommand { get; set; }
        /// <summary>
        /// Pushes the student list onto the regular stack, not modally, passing the EventoPoco.
        /// </summary>
        public async Task CadastrarAlunosCommandAsync()
        {
            await NavigationService.NavigateAsync(nameof(ListaAlunosPage), new NavigationParameters
            {
                { "Evento", this.Evento }
            }, useModalNavigation: false, animated: true);
        }

        /// <summary>
        /// Copied from _evento.ispermitecadastraraluno on every OnNavigatedTo.
        /// </summary>
        private bool _IsBtnCadastrarAlunosVisivel;
        public bool IsBtnCadastrarAlunosVisivel
        {
            get { return _IsBtnCadastrarAlunosVisivel; }
            set { SetProperty(ref _IsBtnCadastrarAlunosVisivel, value); }
        }

        #endregion

        #region ListaEventoRegistro
        private ObservableCollection<EventoRegistro> _ListaEventoRegistro;
        public ObservableCollection<EventoRegistro> ListaEventoRegistro
        {
            get { return _ListaEventoRegistro; }
            set { SetProperty(ref _ListaEventoRegistro, value); }
        }
        #endregion

        #region OnNavigatedTo

        /// <summary>
        /// Reloads the event only on the first visit or when the caller passes atualizar as true,
        /// as the cancel popup does. The id comes from an EventoPoco parameter if present, else
        /// from eventoid, so one of the two must be supplied. Button visibility and both lists are
        /// refreshed on every call, including returns from the popups.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (_evento == null || (parameters.ContainsKey("atualizar") && (bool)parameters["atualizar"]))
            {
                int eventoid;
                if (parameters.ContainsKey("EventoPoco"))
                {
                    var eventoPocoSelecionado = (EventoPoco)parameters["EventoPoco"];
                    eventoid = eventoPocoSelecionado.eventoid;
                }
                else
                {
                    eventoid = (int)parameters["eventoid"];
                }

                _evento = RepositoryWrapper.EventoRepository.ObterUnico(eventoid);

                this.Evento = new EventoPoco(_evento, 0, 0);

                if (Evento.isfinalizado) // Já que encerrou, não há mais checkin, nem checkout, clicar no botão é inválido
                {
                    MudaSituacaoBotaoCheckinCheckout(SituacaoEventoEnum.Finalizado);
                }
                else
                {
                    // A started event's next action is the checkout, so it gets the Finalizar
                    // image; an event not yet started gets Iniciado.
                    MudaSituacaoBotaoCheckinCheckout(Evento.isiniciado ? SituacaoEventoEnum.Finalizar : SituacaoEventoEnum.Iniciado);
                }
            }

            IsBtnCadastrarAlunosVisivel = _evento.ispermitecadastraraluno;
            IsBtnCadastrarWhatsappCommandVisivel = _evento.ispermitecadastrarwhatsapp;
            AtualizaRegistros();
            AtualizaListaImagens();
        }

        /// <summary>
        /// Only Iniciado, Finalizar and Finalizado change the image; any other value, Pendente
        /// included, leaves the current image unchanged.
        /// </summary>
        private void MudaSituacaoBotaoCheckinCheckout(SituacaoEventoEnum tipo)
        {
            switch (tipo)
            {
                case SituacaoEventoEnum.Iniciado:
                    BtnCheckinCheckoutImagem = "map_iniciar.png";
                    break;
                case SituacaoEventoEnum.Finalizar:
                    BtnCheckinCheckoutImagem = "map_finalizar.png";
                    break;
                case SituacaoEventoEnum.Finalizado:
                    BtnCheckinCheckoutImagem = "map_finalizado.png";
                    break;
            }
        }

        /// <summary>
        /// Reads active registrations for Evento.eventoid, so Evento must already be set. An empty
        /// result sets the list to null rather than to an empty collection.
        /// </summary>
        public void AtualizaRegistros()
        {
            using (Utils.Loading())
            {
                var db = RepositoryWrapper.EventoRegistroRepository.ObterTodosAtivos(Evento.eventoid);

                ListaEventoRegistro = db.Any()
                    ? db.ToObservableCollection()
                    : null;
            }
        }
        /// <summary>
        /// Loads every stored photo and filters in memory by eventoid; unlike the registrations, no
        /// match gives an empty collection, not null.
        /// </summary>
        private void AtualizaListaImagens()
        {
            ListaImagens = RepositoryWrapper.EventoFotoRepository.ObterTodos()
                .Where(x => x.eventoid == Evento.eventoid)
                .ToObservableCollection();
        }
        #endregion

        #region Whatsapp

        public DelegateCommand BtnCadastrarWhatsappCommand { get; set; }

        /// <summary>
        /// Passes only the event id, taken from _evento.
        /// </summary>
        public async Task CadastrarWhatsappCommand()
        {
            await NavigationService.NavigateAsync(nameof(EventoVisualizar_CadastrarWhatsappPage),
                new NavigationParameters { { "eventoid", _evento.eventoid } }, useModalNavigation: true);
        }

        /// <summary>
        /// Copied from _evento.ispermitecadastrarwhatsapp on every OnNavigatedTo.
        /// </summary>
        private bool _IsBtnCadastrarWhatsappCommandVisivel;
        public bool IsBtnCadastrarWhatsappCommandVisivel
        {
            get { return _IsBtnCadastrarWhatsappCommandVisivel; }
            set { SetProperty(ref _IsBtnCadastrarWhatsappCommandVisivel, value); }
        }
        #endregion
    }
}
