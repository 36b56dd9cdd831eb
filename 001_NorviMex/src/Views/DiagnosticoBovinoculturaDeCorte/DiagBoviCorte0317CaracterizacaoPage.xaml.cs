/*
 * Code-behind for a Xamarin.Forms page compiled from XAML, with no logic beyond loading its
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0317CaracterizacaoPage : ContentPage
    {
        public DiagBoviCorte0317CaracterizacaoPage()
        {
            // Builds the controls declared in the XAML; without this call the page shows no
            // content.
            InitializeComponent();
        }
    }
}
