/*
 * Code-behind for a Xamarin.Forms page whose content is declared in its paired XAML.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorviMex.Views.DiagnosticoHorticultura
{
    public partial class DiagHorticultura0301AtividadesPage : ContentPage
    {
        public DiagHorticultura0301AtividadesPage()
        {
            // Loads the XAML-defined controls; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
