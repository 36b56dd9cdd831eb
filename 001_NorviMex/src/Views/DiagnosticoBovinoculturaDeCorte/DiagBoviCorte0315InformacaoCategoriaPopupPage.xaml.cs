/*
 * Shows a Xamarin.Forms page whose layout and content come entirely from its XAML, compiled at
 * build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0315InformacaoCategoriaPopupPage : ContentPage
    {
        public DiagBoviCorte0315InformacaoCategoriaPopupPage()
        {
            // Builds the controls declared in the XAML; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
