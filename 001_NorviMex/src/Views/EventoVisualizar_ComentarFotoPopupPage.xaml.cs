/*
 * Popup overlay page built on Rg.Plugins.Popup; its constructor only loads the compiled XAML
 * layout.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventoVisualizar_ComentarFotoPopupPage : PopupPage
    {

        public EventoVisualizar_ComentarFotoPopupPage()
        {
            InitializeComponent();

            
        }
    }
}
