/*
 * Code-behind for a Xamarin.Forms content page that only loads its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    public partial class DiagBoviCorte0316EconomiaPage : ContentPage
    {
        public DiagBoviCorte0316EconomiaPage()
        {
            // Builds the XAML-declared controls; they exist only after this call.
            InitializeComponent();
        }
    }
}
