// Stand-in for Prism.Forms (not available here): the XAML namespace and the namespaces that the app
// only names in `using` lines (Prism.Forms, Prism.Events, Prism.AppModel), so those lines compile.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Mvvm")]
[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Behaviors")]

namespace Prism.Forms
{
    internal static class NamespaceMarker { }
}

namespace Prism.Events
{
    internal static class NamespaceMarker { }
}

namespace Prism.AppModel
{
    internal static class NamespaceMarker { }
}
