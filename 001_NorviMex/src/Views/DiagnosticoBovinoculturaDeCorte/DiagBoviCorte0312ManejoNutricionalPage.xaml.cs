/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0312ManejoNutricionalPage : ContentPage
    {
        public DiagBoviCorte0312ManejoNutricionalPage()
        {
            // Builds the XAML-declared controls; run this before touching them.
            InitializeComponent();
        }
    }
}
