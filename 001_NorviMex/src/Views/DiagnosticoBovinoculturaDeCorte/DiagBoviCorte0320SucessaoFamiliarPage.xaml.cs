/*
 * Code-behind for a Xamarin.Forms content page whose whole layout comes from its XAML, compiled
 * ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0320SucessaoFamiliarPage : ContentPage
    {
        public DiagBoviCorte0320SucessaoFamiliarPage()
        {
            InitializeComponent();
        }
    }
}
