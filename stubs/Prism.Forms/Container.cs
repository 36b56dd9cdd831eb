// Stand-in for Prism.Forms (not available here): Prism.Ioc's registry and provider. A small
// container with constructor injection: it knows the pages registered for navigation (by name) and
// their view models, and gives each view model an INavigationService bound to its own page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        /// <summary>Registers a page under its class name; its view model is found by name.</summary>
        void RegisterForNavigation<TView>(string name = null) where TView : Page;

        /// <summary>Registers a page under its class name with the given view model.</summary>
        void RegisterForNavigation<TView, TViewModel>(string name = null) where TView : Page where TViewModel : class;
    }

    public class PrismContainer : IContainerRegistry
    {
        private static PrismContainer _current;

        private readonly Dictionary<string, Type> _pages = new Dictionary<string, Type>();
        private readonly Dictionary<Type, Type> _viewModels = new Dictionary<Type, Type>();

        /// <summary>The container of the running PrismApplication (a bare one when there is none).</summary>
        public static PrismContainer Current
        {
            get => _current ?? (_current = new PrismContainer());
            internal set => _current = value;
        }

        public void RegisterForNavigation<TView>(string name = null) where TView : Page
        {
            _pages[name ?? typeof(TView).Name] = typeof(TView);
        }

        public void RegisterForNavigation<TView, TViewModel>(string name = null) where TView : Page where TViewModel : class
        {
            _pages[name ?? typeof(TView).Name] = typeof(TView);
            _viewModels[typeof(TView)] = typeof(TViewModel);
        }

        /// <summary>Builds a type; services asked for by constructors are bound to the given page.</summary>
        public object Resolve(Type type, Page page)
        {
            if (type == typeof(INavigationService)) return new PageNavigationService(page);
            if (type == typeof(IPageDialogService)) return new PageDialogService();
            if (type.IsInterface || type.IsAbstract) throw new InvalidOperationException($"No implementation known for {type.FullName}.");

            ConstructorInfo ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (ctor == null) throw new InvalidOperationException($"{type.FullName} has no public constructor.");
            object[] args = ctor.GetParameters().Select(p => Resolve(p.ParameterType, page)).ToArray();
            try
            {
                return ctor.Invoke(args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Creates the page registered under the navigation name.</summary>
        public Page CreatePage(string name)
        {
            if (!_pages.TryGetValue(name, out Type type))
                throw new InvalidOperationException($"No page is registered for navigation under the name '{name}'.");
            try
            {
                return (Page)Activator.CreateInstance(type);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public bool IsNavigationPage(string name)
        {
            return _pages.TryGetValue(name, out Type type) && typeof(NavigationPage).IsAssignableFrom(type);
        }

        /// <summary>The registered view model of a page type, else &lt;root&gt;.ViewModels.&lt;Page&gt;ViewModel
        /// (or the Views -> ViewModels sub-namespace) in the page's assembly; null when there is none.</summary>
        public Type GetViewModelType(Type pageType)
        {
            if (_viewModels.TryGetValue(pageType, out Type vm)) return vm;

            string ns = pageType.Namespace ?? "";
            string name = pageType.Name + "ViewModel";
            var candidates = new List<string> { ns.Replace(".Views", ".ViewModels") + "." + name };
            int views = ns.IndexOf(".Views", StringComparison.Ordinal);
            candidates.Add((views >= 0 ? ns.Substring(0, views) : ns) + ".ViewModels." + name);
            return candidates.Select(c => pageType.Assembly.GetType(c)).FirstOrDefault(t => t != null);
        }

        /// <summary>A new view model for the page (its services bound to that page), or null.</summary>
        public object CreateViewModel(Page page)
        {
            Type vm = GetViewModelType(page.GetType());
            return vm == null ? null : Resolve(vm, page);
        }
    }
}
