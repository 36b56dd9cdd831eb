/*
 * Code-behind for a popup page whose content is defined entirely in its XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace NorviMex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventoVisualizar_CadastrarWhatsappPage : PopupPage
    {
        public EventoVisualizar_CadastrarWhatsappPage()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
