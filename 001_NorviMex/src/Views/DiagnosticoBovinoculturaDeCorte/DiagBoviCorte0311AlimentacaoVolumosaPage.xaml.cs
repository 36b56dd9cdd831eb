/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in its compiled XAML file.
 */
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0311AlimentacaoVolumosaPage : ContentPage
    {
        public DiagBoviCorte0311AlimentacaoVolumosaPage()
        {
            // Builds the controls declared in the matching XAML; without this call the page stays
            // empty.
            InitializeComponent();
        }
    }
}
