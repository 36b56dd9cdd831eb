/*
 * Code-behind for a Xamarin.Forms page; its constructor only loads the page's XAML-defined layout.
 */
using Xamarin.Forms.Xaml;
namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0319MaquinasPage
    {
        public DiagBoviCorte0319MaquinasPage()
        {
            // Builds the controls declared in XAML; without it the page shows nothing.
            InitializeComponent();
        }
    }
}
