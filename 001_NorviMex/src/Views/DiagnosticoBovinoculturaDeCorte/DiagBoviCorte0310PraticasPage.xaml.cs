/*
 * Content page whose layout comes from XAML compiled at build time; the constructor just loads it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0310PraticasPage : ContentPage
    {
        public DiagBoviCorte0310PraticasPage()
        {
            // Builds the controls declared in the paired XAML; call this before touching any named
            // element.
            InitializeComponent();
        }
    }
}
