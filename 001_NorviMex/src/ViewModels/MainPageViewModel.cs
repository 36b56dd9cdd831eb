/*
 * Builds the side menu and rebuilds it whenever the number of events pending synchronization for
 * the current user changes. A five-second timer polls that count. A static reference ensures that
 * only the most recently created instance keeps its timer alive. Selecting an item navigates to
 * its Caminho, except the "SairPage" marker, which clears Pessoa after confirmation and returns to
 * login.
 */
using NorviMex.Core.Models;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace NorviMex.ViewModels
{
    public class MainPageViewModel : ViewModelBase
    {
        private ObservableCollection<AppMenuItem> _Menu;
        public DelegateCommand<AppMenuItem> BtnMenuCommand { get; set; }

        private IPageDialogService _pageDialogService;

        public ObservableCollection<AppMenuItem> Menu
        {
            get { return _Menu; }
            set { SetProperty(ref _Menu, value); }
        }

        /// <summary>
        /// Nullable so that the first comparison with a real count always differs, which forces the
        /// initial menu build.
        /// </summary>
        private int? _observacaoSincronizar;

        /// <summary>
        /// Shared across all instances. Each older instance's timer sees it replaced and stops.
        /// </summary>
        private static MainPageViewModel _instanciaAtual;

        public MainPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            BtnMenuCommand = new DelegateCommand<AppMenuItem>(EventoMenu);
            BtnMenuCommand = new DelegateCommand<AppMenuItem>(EventoMenu);

            AtualizarMenu();

            // Polls every 5 seconds; the timer keeps running while this is the latest main page
            // view model and stops once a newer one is created.
            _instanciaAtual = this;
            Device.StartTimer(TimeSpan.FromSeconds(5), () =>
            {
                if (_instanciaAtual != this)
                    return false;
                AtualizarMenu();
                return true;
            });

            this._pageDialogService = pageDialogService;
        }

        public async void EventoMenu(AppMenuItem menuItem)
        {
            try
            {
                // "SairPage" is not navigated to. It only marks the logout entry.
                if (menuItem.Caminho=="SairPage")
                {

                    if (await _pageDialogService.DisplayAlertAsync("Confirmar solicitação?", "Você precisará de internet para acessar novamente a sua conta.", "Sim", "Não"))
                    {
                        Pessoa.Limpar();
                        // The absolute URI resets the navigation stack to the login page.
                        await NavigationService.NavigateAsync("/LoginPage");
                    }
                }
                else
                {
                    await NavigationService.NavigateAsync(menuItem.Caminho);
                }

               
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Called from the constructor and from the timer on the UI thread. It does nothing while
        /// the pending count is unchanged.
        /// </summary>
        private void AtualizarMenu()
        {
            //Verifica se tem observações para sincronizar
            var quantidadeSincronizar = RepositoryWrapper.EventoRepository.ObterTodosEventosPendentesParaSincronizar(Pessoa.UsuarioId).Count();

            if (quantidadeSincronizar != _observacaoSincronizar)
            {
                _observacaoSincronizar = quantidadeSincronizar;

                // The menu order is Início, Agenda, Sincronizar, then the optional items. The
                // Sincronizar badge shows the count and is visible only when it is above zero, for
                // example "3" for three pending events.
                Menu = new ObservableCollection<AppMenuItem>
            {
                new AppMenuItem { Titulo = "Início", Icone = "home.png", Caminho = "NavigationPage/HomePage" }
                , new AppMenuItem { Titulo = "Agenda", Icone = "calendar.png", Caminho = "NavigationPage/EventosPage" }
                , new AppMenuItem { Titulo = "Sincronizar", Icone = "refresh.png", Caminho = "NavigationPage/SincronizarPage", Observacao=quantidadeSincronizar.ToString(),IsObservacaoVisivel=quantidadeSincronizar>0 }
            };

                // The diagnostic entry appears when the user has at least one active property.
                // Inserting at index 2 places it between Agenda and Sincronizar.
                if (RepositoryWrapper.PropriedadeRepository.ObterTodos().Any(c => c.usuarioid == Pessoa.UsuarioId && c.isativo))
                {
                    Menu.Insert(2, new AppMenuItem { Titulo = "Diagnóstico e Acompanh.", Icone = "list.png", Caminho = "NavigationPage/Diagnostico01ProdutorPage" });
                }

                if (Device.RuntimePlatform == "Android")
                {
                    Menu.Add(new AppMenuItem { Titulo = "Ajuda", Icone = "configuracao.png", Caminho = "NavigationPage/ConfiguracaoPage" });
                }

                // Sair is added last, so it stays at the bottom on every platform.
                Menu.Add(new AppMenuItem { Titulo = "Sair", Icone = "exit.png", Caminho = "SairPage" });
            

            }
        }
    }
}
