/*
 * Code-behind for a Xamarin.Forms page whose layout comes from build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Diagnostico0305AmbientalPage : ContentPage
    {
        public Diagnostico0305AmbientalPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
