// Stand-in for Rg.Plugins.Popup (not available here): PopupPage, the root and base class of the
// app's nine popup pages. It is a plain ContentPage; the navigation stand-in (Prism.Forms) shows it
// as a modal page like any other page pushed with useModalNavigation.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}
