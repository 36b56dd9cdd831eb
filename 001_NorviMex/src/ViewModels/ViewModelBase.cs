/*
 * Base for the view models: it keeps Prism's navigation service, a RepositoryWrapper over the
 * shared App.DataBase and a lazily built REST wrapper. It also supplies empty navigation hooks for
 * subclasses to override.
 */
using System;
using System.Threading.Tasks;
using NorviMex.Core.Repository;
using NorviMex.Helpers;
using Prism.Mvvm;
using Prism.Navigation;

namespace NorviMex.ViewModels
{
    public class ViewModelBase : BindableBase, INavigationAware
    {
        private string _title;
        /// <summary>
        /// Holds the build task itself rather than its result, so concurrent awaits share one build
        /// instead of starting several.
        /// </summary>
        private Task<RepositoryRestfulWrapper> _repositoryRestfulWrapper;

        public ViewModelBase(INavigationService navigationService)
        {
            NavigationService = navigationService;
            // Each view model gets its own wrapper, but all of them sit on the same static
            // database.
            RepositoryWrapper = new RepositoryWrapper(App.DataBase);
        }

        protected INavigationService NavigationService { get; private set; }

        protected RepositoryWrapper RepositoryWrapper { get; private set; }

        /// <summary>
        /// The REST clients at the chosen server with the user's token, renewed first when it has
        /// expired and a user is stored. The same instance on every await, unless building it failed.
        /// </summary>
        protected Task<RepositoryRestfulWrapper> RepositoryRestfulWrapper
        {
            get
            {
                // A faulted task, for example after a failed token renewal, is dropped so the next
                // read tries again. A running or completed task is reused.
                if (_repositoryRestfulWrapper == null || _repositoryRestfulWrapper.IsFaulted)
                    _repositoryRestfulWrapper = CriarRepositoryRestfulWrapper();
                return _repositoryRestfulWrapper;
            }
        }

        private static async Task<RepositoryRestfulWrapper> CriarRepositoryRestfulWrapper()
        {
            var wrapper = new RepositoryRestfulWrapper(Utils.UrlRest, Pessoa.JwtToken);
            // The comparison is with UtcNow, so the stored expiry is read as UTC. The renewed
            // token and expiry are written back to Pessoa for later use.
            if (Pessoa.IsExiste() && Pessoa.JwtDataExpiracaoToken < DateTime.UtcNow)
            {
                var token = await wrapper.VerificarToken(Pessoa.Login, Pessoa.Senha);
                Pessoa.JwtToken = token.Token;
                Pessoa.JwtDataExpiracaoToken = token.DataExpiracaoToken;
            }
            return wrapper;
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Nome => Pessoa.Nome;

        /// <summary>
        /// Empty by default. The follow-up header's override saves its changes before calling this.
        /// </summary>
        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }
    }
}
