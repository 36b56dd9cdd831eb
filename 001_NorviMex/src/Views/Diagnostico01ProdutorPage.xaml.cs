/*
 * Xamarin.Forms page whose layout comes only from its XAML.
 */
using Xamarin.Forms;

namespace NorviMex.Views
{
    public partial class Diagnostico01ProdutorPage : ContentPage
    {
        public Diagnostico01ProdutorPage()
        {
            // Builds the XAML-defined controls; nothing exists before this call.
            InitializeComponent();
        }
    }
}
