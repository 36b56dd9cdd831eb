// Stand-in for Prism.Forms (not available here): the navigation service over Xamarin.Forms pages.
// Each instance belongs to one page (the view model of a page gets the service of that page), so
// relative names work from where that page sits:
//   "/A/B"            new root: Application.Current.MainPage = A (B inside A: NavigationPage or Detail)
//   "NavigationPage/X" from a FlyoutPage (MasterDetailPage): its Detail becomes a new NavigationPage(X)
//   "X"               pushed on the page's NavigationPage; modal when useModalNavigation is true or
//                     when the page is not in a NavigationPage (e.g. a bare LoginPage root)
//   "../../"          pops that many pages
// The same parameters instance goes to OnNavigatedFrom of the page left and OnNavigatedTo of the page
// reached (INavigationAware on the page and on its BindingContext). A back the user makes (a
// NavigationPage or modal page popped outside the service) notifies the pages the same way.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class PageNavigationService : INavigationService
    {
        private static int _ownPops;
        private static readonly ConditionalWeakTable<NavigationPage, object> _watched = new ConditionalWeakTable<NavigationPage, object>();

        /// <summary>The page this service navigates from; null for the application's own service.</summary>
        public Page Page { get; }

        public PageNavigationService(Page page)
        {
            Page = page;
        }

        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            parameters = parameters ?? new NavigationParameters();
            try
            {
                string[] segments = (name ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (segments.Length == 0) throw new ArgumentException($"Invalid navigation name '{name}'.");

                if (name.StartsWith("/", StringComparison.Ordinal) || Application.Current.MainPage == null)
                {
                    await NavigateAbsoluteAsync(segments, parameters, animated);
                }
                else
                {
                    int back = segments.TakeWhile(s => s == "..").Count();
                    Page from = Page ?? Leaf(TopPage());
                    if (back > 0) from = await PopAsync(from, back, parameters, animated);
                    if (back < segments.Length)
                        await NavigateRelativeAsync(from, segments.Skip(back).ToArray(), parameters, useModalNavigation, animated);
                }
                return new NavigationResult();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"NavigateAsync(\"{name}\") failed: {ex}");
                return new NavigationResult();
            }
        }

        public async Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            parameters = parameters ?? new NavigationParameters();
            try
            {
                await PopAsync(Page ?? Leaf(TopPage()), 1, parameters, animated);
                return new NavigationResult();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"GoBackAsync failed: {ex}");
                return new NavigationResult();
            }
        }

        private static async Task NavigateAbsoluteAsync(string[] segments, INavigationParameters parameters, bool animated)
        {
            Application app = Application.Current;
            Page leaving = app.MainPage == null ? null : Leaf(TopPage());
            Page root = await BuildAsync(segments);

            _ownPops++;
            try
            {
                if (app.MainPage != null)
                    while (app.MainPage.Navigation.ModalStack.Count > 0)
                        await app.MainPage.Navigation.PopModalAsync(false);
            }
            finally { _ownPops--; }
            app.MainPage = root;

            NotifyFrom(leaving, parameters);
            NotifyTo(root, parameters);
        }

        private static async Task NavigateRelativeAsync(Page from, string[] segments, INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            PrismContainer container = PrismContainer.Current;

            if (from is FlyoutPage flyout && useModalNavigation != true)
            {
                Page leaving = Leaf(flyout.Detail);
                Page detail = await BuildAsync(segments);
                flyout.Detail = detail;
                if (flyout.IsPresented) flyout.IsPresented = false;
                NotifyFrom(leaving, parameters);
                NotifyTo(detail, parameters);
                return;
            }

            NavigationPage navigation = from.Parent as NavigationPage;
            bool newNavigationPage = container.IsNavigationPage(segments[0]);
            if (navigation != null && useModalNavigation != true && !newNavigationPage)
            {
                Page leaving = Leaf(navigation.CurrentPage);
                Page last = null;
                foreach (string segment in segments)
                {
                    last = CreatePage(segment);
                    await navigation.PushAsync(last, animated);
                }
                NotifyFrom(leaving, parameters);
                NotifyTo(last, parameters);
                return;
            }

            Page modalLeaving = Leaf(TopPage());
            Page modal = await BuildAsync(segments);
            await Application.Current.MainPage.Navigation.PushModalAsync(modal, animated);
            NotifyFrom(modalLeaving, parameters);
            NotifyTo(modal, parameters);
        }

        /// <summary>Pops count pages from the page's NavigationPage (or the top modal page when the page
        /// is not in a NavigationPage it can pop from) and returns the page shown afterwards.</summary>
        private static async Task<Page> PopAsync(Page from, int count, INavigationParameters parameters, bool animated)
        {
            NavigationPage navigation = from?.Parent as NavigationPage;
            Page leaving;
            if (navigation != null && navigation.Navigation.NavigationStack.Count > count)
            {
                List<Page> stack = navigation.Navigation.NavigationStack.ToList();
                leaving = Leaf(navigation.CurrentPage);
                foreach (Page skipped in stack.Skip(stack.Count - count).Take(count - 1))
                    navigation.Navigation.RemovePage(skipped);
                _ownPops++;
                try { await navigation.PopAsync(animated); }
                finally { _ownPops--; }
            }
            else
            {
                INavigation appNavigation = Application.Current.MainPage.Navigation;
                if (appNavigation.ModalStack.Count == 0 || count > 1)
                    throw new InvalidOperationException($"Can't go back {count} page(s) from {from?.GetType().Name}.");
                leaving = Leaf(appNavigation.ModalStack[appNavigation.ModalStack.Count - 1]);
                _ownPops++;
                try { await appNavigation.PopModalAsync(animated); }
                finally { _ownPops--; }
            }

            Page arriving = Leaf(TopPage());
            NotifyFrom(leaving, parameters);
            NotifyToPage(arriving, parameters);
            return arriving;
        }

        /// <summary>A back the user made (toolbar/hardware back popping a NavigationPage or a modal page):
        /// OnNavigatedFrom on the page left and OnNavigatedTo on the page shown, with new parameters.</summary>
        internal static void OnSystemPop(Page popped)
        {
            if (_ownPops > 0 || Application.Current?.MainPage == null) return;
            var parameters = new NavigationParameters();
            NotifyFrom(Leaf(popped), parameters);
            NotifyToPage(Leaf(TopPage()), parameters);
        }

        /// <summary>Watches a NavigationPage for pops the service did not make (every NavigationPage the
        /// service shows or walks through).</summary>
        private static void Watch(NavigationPage navigation)
        {
            if (_watched.TryGetValue(navigation, out _)) return;
            _watched.Add(navigation, null);
            navigation.Popped += (sender, e) => OnSystemPop(e.Page);
        }

        /// <summary>Creates the named page, and the pages after it inside it (a NavigationPage's stack
        /// or a FlyoutPage's Detail).</summary>
        private static async Task<Page> BuildAsync(string[] segments)
        {
            Page root = CreatePage(segments[0]);
            if (segments.Length == 1) return root;

            string[] rest = segments.Skip(1).ToArray();
            if (root is NavigationPage navigation)
            {
                foreach (string segment in rest)
                    await navigation.PushAsync(CreatePage(segment), false);
            }
            else if (root is FlyoutPage flyout)
            {
                flyout.Detail = await BuildAsync(rest);
            }
            else
            {
                throw new NotSupportedException($"Can't place '{rest[0]}' inside {root.GetType().Name}.");
            }
            return root;
        }

        /// <summary>A new page for the name, with its view model when the XAML did not wire one.</summary>
        private static Page CreatePage(string name)
        {
            Page page = PrismContainer.Current.CreatePage(name);
            if (ViewModelLocator.GetAutowireViewModel(page) == null)
                ViewModelLocator.Autowire(page);
            return page;
        }

        /// <summary>The top modal page, else the application's MainPage.</summary>
        private static Page TopPage()
        {
            Page main = Application.Current.MainPage;
            IReadOnlyList<Page> modals = main.Navigation.ModalStack;
            return modals.Count > 0 ? modals[modals.Count - 1] : main;
        }

        /// <summary>The page the user sees inside a page: a FlyoutPage's Detail, a NavigationPage's current page.</summary>
        private static Page Leaf(Page page)
        {
            while (true)
            {
                if (page is FlyoutPage flyout && flyout.Detail != null) page = flyout.Detail;
                else if (page is NavigationPage navigation && navigation.CurrentPage != null)
                {
                    Watch(navigation);
                    page = navigation.CurrentPage;
                }
                else return page;
            }
        }

        private static void NotifyFrom(Page page, INavigationParameters parameters)
        {
            if (page != null) Notify(page, a => a.OnNavigatedFrom(parameters));
        }

        /// <summary>OnNavigatedTo on a new page and on the pages shown inside it.</summary>
        private static void NotifyTo(Page page, INavigationParameters parameters)
        {
            while (page != null)
            {
                if (page is NavigationPage shown) Watch(shown);
                Notify(page, a => a.OnNavigatedTo(parameters));
                page = page is FlyoutPage flyout ? flyout.Detail : page is NavigationPage navigation ? navigation.CurrentPage : null;
            }
        }

        private static void NotifyToPage(Page page, INavigationParameters parameters)
        {
            if (page != null) Notify(page, a => a.OnNavigatedTo(parameters));
        }

        /// <summary>Calls the page, then its BindingContext unless that is only inherited from the parent.</summary>
        private static void Notify(Page page, Action<INavigationAware> action)
        {
            if (page is INavigationAware pageAware) action(pageAware);
            object context = page.BindingContext;
            if (context is INavigationAware contextAware && !ReferenceEquals(context, page)
                && !(page.Parent is BindableObject parent && ReferenceEquals(parent.BindingContext, context)))
                action(contextAware);
        }
    }
}
