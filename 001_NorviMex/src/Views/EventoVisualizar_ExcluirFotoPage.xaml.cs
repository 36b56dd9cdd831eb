/*
 * Xamarin.Forms content page whose constructor does nothing but build the controls declared in its
 * compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventoVisualizar_ExcluirFotoPage : ContentPage
    {
        public EventoVisualizar_ExcluirFotoPage()
            {
            InitializeComponent();
            }
    }
}
