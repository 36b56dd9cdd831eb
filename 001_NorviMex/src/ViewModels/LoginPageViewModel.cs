/*
 * Handles sign-in. It checks that both fields are filled, calls LoginService with a generic log
 * and the stored token, and decides success from the REST user service's IsLogado flag. On success
 * it fills the static Pessoa data and pulls the agenda from the server. It then navigates to the
 * main page with an absolute URI. IsBotaoLiberado is cleared at the start of each attempt and set
 * again in the finally block once a login call has been made.
 */
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Service;
using NorviMex.Helpers;
using Microsoft.IdentityModel.Tokens;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Windows.Input;
using Xamarin.Essentials;

namespace NorviMex.ViewModels
{
    public class LoginPageViewModel : ViewModelBase
    {
        private readonly IPageDialogService _pageDialogService;
        /// <summary>
        /// Prefilled from the static Pessoa.Login value when the view model is built.
        /// </summary>
        public string Login { get; set; } = Pessoa.Login;
        public string Senha { get; set; }

        private bool _IsBotaoLiberado;

        public bool IsBotaoLiberado
        {
            get { return _IsBotaoLiberado; }
            set { SetProperty(ref _IsBotaoLiberado, value); }
        }




        public DelegateCommand ConfiguracaoCommand { get; set; }
        public LoginPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)  : base (navigationService)
        {
            this._pageDialogService = pageDialogService;
            Title = "Login";


            BtnLoginCommand = new DelegateCommand(ComandoLogin);
            ConfiguracaoCommand = new DelegateCommand(async () => await NavigationService.NavigateAsync("ConfiguracaoPage"));
        }

        public DelegateCommand BtnLoginCommand { get; set; }

        /// <summary>
        /// Runs as async void from BtnLoginCommand, so every failure must be handled inside it. The
        /// try/catch below covers only the login branch.
        /// </summary>
        public async void ComandoLogin()
        {
            IsBotaoLiberado = false;
            if (String.IsNullOrEmpty(Login) || String.IsNullOrEmpty(Senha))
            {
                await _pageDialogService.DisplayAlertAsync("Aviso", "Preencha os campos usuário e senha para acessar", "Ok");
            }
            else
            {
                try
                {
                    // The loading indicator is disposed when this block ends, including when an
                    // exception leaves it.
                    using (Utils.Loading())
                    {
                        Utils.ShowLoading();

                        var log = Utils.LogGenerico(Utils.Versao.Value, Utils.Identificacao.Value);

                        var loginService = new LoginService(await RepositoryRestfulWrapper, RepositoryWrapper);
                        await loginService.AcessarAsync(Login, Senha, log, Utils.Token.Value);

                        // Success is read from IsLogado after AcessarAsync returns, so a call that
                        // completes without logging in shows the invalid-credentials message.
                        if ((await RepositoryRestfulWrapper).UsuarioRestfulService.IsLogado)
                        {
                            //define a propriedades estáticas da classe Pessoa
                            Pessoa.Montar(loginService.Usuario, Senha, log.identificacao);

                            // An agenda download failure only shows a warning, and navigation to
                            // the main page still happens.
                            try
                            {
                                await new SincronizarDoServidorParaAppService(await RepositoryRestfulWrapper, RepositoryWrapper, Pessoa.PessoaId, Pessoa.UsuarioId).AtualizarAsync();
                            }
                            catch (Exception ex)
                            {
                                await _pageDialogService.DisplayAlertAsync("Aviso", "Erro ao atualizar a agenda.", "Ok");
                            }

                            // The leading slash makes this an absolute navigation, so the login
                            // page is not kept in the back stack.
                            await NavigationService.NavigateAsync("/MainPage");
                        }
                        else
                            await _pageDialogService.DisplayAlertAsync("Erro", "Usuário e/ou senha inválidos", "Ok");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the login path, network errors included, is reported to
                    // the user as invalid credentials.
                    await _pageDialogService.DisplayAlertAsync("Erro", "Usuário e/ou senha inválidos", "Ok");
                }
                finally
                {
                    IsBotaoLiberado = true;
                }
               
            }
            
            
        }

        private DelegateCommand<string> tapCommand;

        public ICommand TapCommand
        {
            get
            {
                // The command is created on first access and reused afterwards.
                return tapCommand ?? (tapCommand = new DelegateCommand<string>(Tap));
            }
        }

        private void Tap(string url)
        {
            // OpenAsync is not awaited, so the tap returns before the link opens and any launch
            // error is not observed here.
            Launcher.OpenAsync(url);
        }
    }
}
