/*
 * Xamarin.Forms page whose constructor only builds its XAML-declared layout, which is compiled
 * ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoHorticultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagHorticultura030201ProducaoMediaPage : ContentPage
    {
        public DiagHorticultura030201ProducaoMediaPage()
        {
            // Creates the controls declared in the paired XAML; without this call the page would
            // show nothing.
            InitializeComponent();
        }
    }
}
