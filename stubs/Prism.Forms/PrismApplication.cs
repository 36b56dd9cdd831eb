// Stand-in for Prism.Forms (not available here): Prism's application base. The App registers its
// pages in RegisterTypes and shows the first page from OnInitialized with NavigationService; both run
// from Initialize(), which the App calls at the end of its constructor (after InitializeComponent, so
// the pages find the App's resources).
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism
{
    public abstract class PrismApplication : Application
    {
        private bool _initialized;

        protected PrismApplication()
        {
            Current = this;
            Container = new PrismContainer();
            PrismContainer.Current = Container;
            NavigationService = new PageNavigationService(null);
            // A back the user makes outside the navigation service still notifies the pages.
            ModalPopped += (sender, e) => PageNavigationService.OnSystemPop(e.Modal);
        }

        public PrismContainer Container { get; }

        /// <summary>Navigates from the page on top (or sets the first page when there is none).</summary>
        protected INavigationService NavigationService { get; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();

        /// <summary>Runs RegisterTypes then OnInitialized, once. Call it last in the App constructor.</summary>
        protected void Initialize()
        {
            if (_initialized) return;
            _initialized = true;
            RegisterTypes(Container);
            OnInitialized();
        }
    }
}
