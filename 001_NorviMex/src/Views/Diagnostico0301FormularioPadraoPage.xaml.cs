/*
 * Code-behind for a Xamarin.Forms content page built from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views
{
    public partial class Diagnostico0301FormularioPadraoPage : ContentPage
    {
        public Diagnostico0301FormularioPadraoPage()
        {
            // Builds the XAML-declared controls, so it must run before they are used.
            InitializeComponent();
        }
    }
}
