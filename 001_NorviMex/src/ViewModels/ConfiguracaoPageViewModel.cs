/*
 * Backs the settings screen. It shows which REST server the app points at and lets the user switch
 * it, toggles an advanced section, exports the local database as a backup and opens support
 * contact channels. A server choice goes through Utils.SetUrlRest and is read back through
 * UtilCore.GetUrlRestText into Servidor, so the displayed text comes from the stored setting. The
 * export gathers both repository wrappers and two device folders, hands them to
 * EnviarBackupService, and then shows the alert that service produced.
 */
using NorviMex.Core;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Repository;
using NorviMex.Core.Services.Evento;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System;
using Xamarin.Essentials;
using Xamarin.Forms.OpenWhatsApp;

namespace NorviMex.ViewModels
{
    public class ConfiguracaoPageViewModel : ViewModelBase
    {
        private readonly IPageDialogService _pageDialogService;
        /// <summary>
        /// Initialised from the current setting, so the page shows the active server before any
        /// command runs.
        /// </summary>
        private string _servidor = UtilCore.GetUrlRestText(Utils.UrlRest);
        private bool _IsConfiguracaoAvancada;

        public string Servidor
        {
            get => _servidor;
            set => SetProperty(ref _servidor, value);
        }


        public bool IsConfiguracaoAvancada
        {
            get => _IsConfiguracaoAvancada;
            set => SetProperty(ref _IsConfiguracaoAvancada, value);
        }

        public DelegateCommand BtnConfiguracaoAvancadaCommand { set; get; }
        public DelegateCommand<string> BtnContato { set; get; }


        /// <summary>
        /// Read once in the constructor; it is also embedded in the WhatsApp and email support
        /// messages.
        /// </summary>
        public string Versao { set; get; }

        public ConfiguracaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService)
        {
            _pageDialogService = pageDialogService;
            BtnLocal = new DelegateCommand<string>(LocalComando);
            BtnExportarBancoCommand = new DelegateCommand(BtnExportarBancoEvento);
            BtnConfiguracaoAvancadaCommand = new DelegateCommand(BtnConfiguracaoAvancada);
            BtnContato = new DelegateCommand<string>(BtnContatoComandoAsync);
            Versao = Utils.Versao.Value.GetVersion();

        }

        #region Metodos Comando

        public DelegateCommand<string> BtnLocal { get; set; }

        public void LocalComando(string local)
        {
            // The command parameter must name an OndeEstouEnum member. The new URL is stored
            // first, and Servidor is then refreshed from the stored setting rather than from the
            // parameter.
            Utils.SetUrlRest(local.ToEnum<OndeEstouEnum>());

            Servidor = UtilCore.GetUrlRestText(Utils.UrlRest);
        }

        public DelegateCommand BtnExportarBancoCommand { get; set; }

        private async void BtnExportarBancoEvento()
        {
            var confirmar = await _pageDialogService.DisplayAlertAsync(
                 "Confirmar solicitação?",
                 "Você confirma que deseja realmente exportar o banco de dados?", "Sim", "Não");

            // Declining the dialog leaves the method without exporting anything.
            if (confirmar)
            {
                // The Loading scope wraps the whole export, so the indicator covers every awaited
                // step below.
                using (Utils.Loading())
                {
                    Utils.ShowLoading();

                    var diretorioLocalApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    var diretorioPersonal = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                    RepositoryWrapper repositoryWrapper = RepositoryWrapper;
                    // The restful wrapper is obtained asynchronously, unlike the local repository
                    // wrapper above.
                    RepositoryRestfulWrapper repositoryRestfulWrapper = await RepositoryRestfulWrapper;

                    EnviarBackupService enviarBackupService = new EnviarBackupService(
                        repositoryWrapper: repositoryWrapper,
                        repositoryRestfulWrapper: repositoryRestfulWrapper);

                    await enviarBackupService.EnviarAsync(
                        versaoDoApp: Utils.Versao.Value,
                        identificacao: Utils.Identificacao.Value,
                        login: Pessoa.Login,
                        diretorioLocalApplicationData: diretorioLocalApplicationData,
                        diretorioPersonal: diretorioPersonal);

                    // The message comes from the service itself, so the success or failure text is
                    // decided there.
                    await Utils.DisplayAlertAsync(_pageDialogService, enviarBackupService.Alerta);
                }
            }
        }

        public void BtnConfiguracaoAvancada()
        {
            IsConfiguracaoAvancada = !IsConfiguracaoAvancada;
        }


        public async void BtnContatoComandoAsync(string tipo)
        {
            // tipo comes from the view's command parameter. Values other than the three cases
            // match nothing and do nothing.
            switch (tipo)
            {
                case "Whatsapp":
                    // Only the WhatsApp route asks for confirmation. The chat opens with a
                    // prefilled message carrying the login, device identification and app version
                    // for support.
                    var response = await _pageDialogService.DisplayAlertAsync(
                          "Confirmar solicitação?",
                          "Ao abrir o aplicativo whatsapp, primeiramente clique em enviar e em seguida prossiga com a descrição da sua dúvida. Atenciosamente.", 
                          "Sim", "Cancelar");
                    if (response)
                        Chat.Open("+5500900000000", $"Contato realizado pelo aplicativo e-Garsarel Extranet.\n\nMeu usuário de acesso: {Pessoa.Login}\nIdentificação: *{Utils.Identificacao.Value.Get()}*\nVersão: *{Versao}*\n\n");
                    break;
                case "Email":
                        // The body is appended to the mailto URI as plain text after the subject.
                        var messageText = $"Contato realizado pelo aplicativo e-Garsarel Extranet.\n\nMeu usuário de acesso: {Pessoa.Login}\nIdentificação: {Utils.Identificacao.Value.Get()}\nVersão: {Versao}\n\n\n\n";
                        await Launcher.OpenAsync(new Uri("mailto:suporte@suporte.example?subject=Suporte para utilização do aplicativo e-Garsarel Extranet&body=" + messageText));
                    break;
                case "Telefone":
                    await Launcher.OpenAsync(new Uri(
                        "tel:000 0000-0000"));
                    break;
            }

        }

        #endregion
    }
}
