// Stand-in for Rg.Plugins.Popup (not available here): the namespace Rg.Plugins.Popup.Services.
// The app only names it in `using` directives (no member of it is called), so it only has to exist.
namespace Rg.Plugins.Popup.Services
{
    internal static class NamespaceMarker
    {
    }
}
