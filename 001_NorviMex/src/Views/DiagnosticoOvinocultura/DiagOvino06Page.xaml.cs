/*
 * Code-behind for a Xamarin.Forms page whose layout is XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoOvinocultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagOvino06Page : ContentPage
    {
        public DiagOvino06Page()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
