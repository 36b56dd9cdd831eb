/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views
{
    /// <summary>
    /// Configurações do Aplicativo
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracaoPage : ContentPage
    {
        public ConfiguracaoPage()
        {
            // Builds the controls declared in XAML, so any control access must come after this
            // call.
            InitializeComponent();
        }
    }
}
