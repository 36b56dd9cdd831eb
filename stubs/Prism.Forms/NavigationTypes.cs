// Stand-in for Prism.Forms (not available here): the Prism.Navigation contracts the app calls:
// INavigationService, INavigationResult, INavigationAware, INavigationParameters/NavigationParameters.
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
    }

    /// <summary>The outcome of a navigation (nothing in the app reads it).</summary>
    public interface INavigationResult
    {
    }

    public class NavigationResult : INavigationResult
    {
    }

    /// <summary>Called on the page and on its BindingContext when navigation leaves or reaches it.</summary>
    public interface INavigationAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);

        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);

        bool ContainsKey(string key);

        /// <summary>The first value stored under the key, or null when there is none.</summary>
        object this[string key] { get; }
    }

    /// <summary>Ordered entries; a key may be added twice, the first one is read.</summary>
    public class NavigationParameters : INavigationParameters
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Exists(e => e.Key == key);

        public object this[string key] => _entries.Find(e => e.Key == key).Value;

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
