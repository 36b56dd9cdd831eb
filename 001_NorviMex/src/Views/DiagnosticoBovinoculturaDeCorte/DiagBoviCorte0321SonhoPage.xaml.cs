/*
 * Code-behind for a Xamarin.Forms content page whose constructor only builds the compiled XAML
 * layout and adds no logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0321SonhoPage : ContentPage
    {
        public DiagBoviCorte0321SonhoPage()
        {
            InitializeComponent();
        }
    }
}
