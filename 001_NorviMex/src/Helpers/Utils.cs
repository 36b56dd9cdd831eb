/*
 * Static helpers for device and UI services: lazily resolved DependencyService implementations for
 * app version, device id, push token and mock-location detection, a permission check that prompts
 * the user, a persisted REST base URL, Acr.UserDialogs loading overlays and a device log record.
 * LogGenerico combines DeviceInfo with the version and device-id services, and UrlRest reads null
 * until SetUrlRest has run.
 */
using Acr.UserDialogs;
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Models.Enums;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.Settings;
using Prism.Services;
using GARSAREL.Framework.Util.Models;
using GARSAREL.Framework.Util.Util;
using GARSAREL.Framework.XamarinSqLite.Interface;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using static NorviMex.Core.UtilCore;

namespace NorviMex.Helpers
{
    public static class Utils
    {
        private static Lazy<IAppVersion> _Versao;
        private static Lazy<IGetDeviceId> _Identificacao;
        private static Lazy<bool> _IsMockLocation;

        /// <summary>
        /// Static initializers run in textual order, so _Identificacao is still null here and the
        /// ?? always builds a new Lazy; the DependencyService lookup waits for the first Value.
        /// </summary>
        public static Lazy<IGetDeviceId> Identificacao = _Identificacao ??
                (_Identificacao = new Lazy<IGetDeviceId>(()
                    => DependencyService.Get<IGetDeviceId>()));

        /// <summary>
        /// Builds a fresh Lazy on each access, so nothing is cached between reads of Token.
        /// </summary>
        public static Lazy<IGetTokenGoogleFirebaseMessaging> Token
        {
            get => new Lazy<IGetTokenGoogleFirebaseMessaging>(()
                    => DependencyService.Get<IGetTokenGoogleFirebaseMessaging>());
        }

        public static ObservableCollection<AppMenuItem> Menu { get; set; }

        /// <summary>
        /// A granted permission skips every dialog and returns true; a denied one on iOS only
        /// offers a shortcut to Settings and returns false; any other non-granted status is
        /// requested.
        /// </summary>
        public static async Task<bool> PossuiPermissao(Permission permission)
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
            bool possuiPermissao = false;
            if (status == PermissionStatus.Denied)
            {
                if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                {
                    var title = $"{permission} Permissões";
                    var question = $"Para usar este plugin, é necessária a permissão {permission}. Entre em Configurações e ative {permission} para o aplicativo.";
                    var positive = "Configurações";
                    var negative = "Talvez mais tarde";
                    var task = Application.Current?.MainPage?.DisplayAlert(title, question, positive, negative);
                    // Without a main page no dialog can be shown, so the method reports no
                    // permission.
                    if (task == null)
                        return false;

                    var result = await task;
                    if (result)
                        CrossPermissions.Current.OpenAppSettings();

                    return false;
                }
                else
                {
                    // On other platforms a denial still goes through the request below.
                    possuiPermissao = true;
                }
            }
            // possuiPermissao is only set for Denied, which already differs from Granted, so in
            // effect every non-granted status is requested.
            if (possuiPermissao || status != PermissionStatus.Granted)
            {
                // If the results lack the permission key, the method falls through and returns
                // true.
                var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { permission });
                //Best practice to always check that the key exists
                if (results.ContainsKey(permission) && results[permission] != PermissionStatus.Granted)
                {
                    //Permission not granted
                    var title = $"{permission} Permissões";
                    var question = $"Para usar este plugin, é necessária a permissão {permission}.";
                    var positive = "Configurações";
                    var negative = "Talvez mais tarde";
                    var task = Application.Current?.MainPage?.DisplayAlert(title, question, positive, negative);
                    if (task == null)
                        return false;

                    var result = await task;
                    if (result)
                        CrossPermissions.Current.OpenAppSettings();

                    // Returns false whether or not the user chose to open Settings.
                    return false;

                }
            }

            return true;
        }

        public static void SetUrlRest(OndeEstouEnum url)
        {
            // GetUrlRest comes from UtilCore; its result goes to persistent settings and survives
            // restarts until set again.
            UrlRest = GetUrlRest(url);
        }
        public static string UrlRest
        {
            get => CrossSettings.Current.GetValueOrDefault(nameof(UrlRest), null);
            private set => CrossSettings.Current.AddOrUpdateValue(nameof(UrlRest), value);
        }

        public static void ShowLoading()
        {
            // The overlay stays up until hidden through UserDialogs; nothing here hides it.
            UserDialogs.Instance.ShowLoading("Carregando ...", MaskType.Black);
        }

        /// <summary>
        /// The returned dialog is shown at once; callers dispose it to close it.
        /// </summary>
        public static IProgressDialog Loading(string cancelText = null, Action onCancel = null)
        {
            return UserDialogs.Instance.Loading("Carregando ...", onCancel, cancelText, true, MaskType.Black);
        }

        public static IProgressDialog Progress(string cancelText = null, Action onCancel = null)
        {
            return UserDialogs.Instance.Progress("Carregando ...", onCancel, cancelText, true, MaskType.Black);
        }

        public static Lazy<IAppVersion> Versao {
            // Created on first access and kept in _Versao, so the lookup runs once.
            get => _Versao ?? (_Versao = new Lazy<IAppVersion>(() => DependencyService.Get<IAppVersion>()));
        }

        public static LogGenerico LogGenerico()
        {
            // Reading Value performs any deferred DependencyService lookups on first use.
            var versaoDoApp = Versao.Value;
            var identificacao = Identificacao.Value;
            return LogGenerico(versaoDoApp, identificacao);
        }

        public static LogGenerico LogGenerico(IAppVersion versaoDoApp, IGetDeviceId identificacao)
        {
            return new LogGenerico
            {
                device = DeviceInfo.Model,
                manufacturer = DeviceInfo.Manufacturer,
                deviceName = DeviceInfo.Name,
                versionDevice = DeviceInfo.VersionString,
                platform = DeviceInfo.Platform,
                idiom = DeviceInfo.Idiom,
                deviceType = DeviceInfo.DeviceType,
                build = versaoDoApp.GetBuild(),
                versao = versaoDoApp.GetVersion(),
                identificacao = identificacao.Get()
            };
        }

        public static async Task DisplayAlertAsync(this IPageDialogService pageDialogService, AlertaViewModel alertaViewModel)
        {
            // Maps Tipo to the dialog title, MensagemErro to the message and BotaoCancelar to the
            // single button.
            await pageDialogService.DisplayAlertAsync(
                alertaViewModel.Tipo, alertaViewModel.MensagemErro, alertaViewModel.BotaoCancelar);
        }

        /// <summary>
        /// Same initializer order as Identificacao; the mock check runs once on first Value and its
        /// result is cached for the rest of the process.
        /// </summary>
        public static Lazy<bool> IsMockLocation = _IsMockLocation ?? (_IsMockLocation = new Lazy<bool>(() =>
        {
            var localizacao = new Localizacao();
            return DependencyService.Get<IMockLocation>().IsMockLocation(localizacao.Location);
        }));
    }
}
