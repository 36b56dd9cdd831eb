/*
 * Code-behind for a popup page; its layout and controls come only from the matching XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace NorviMex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventoVisualizar_CancelarRegistroPopupPage : PopupPage
    {
        public EventoVisualizar_CancelarRegistroPopupPage()
        {
            // Creates the XAML-declared controls; fields for named elements stay null until this
            // call runs.
            InitializeComponent();
        }
    }
}
