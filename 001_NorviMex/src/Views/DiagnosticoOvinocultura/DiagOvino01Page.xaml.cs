/*
 * Code-behind for a Xamarin.Forms page whose content comes from XAML.
 */
using Xamarin.Forms;

namespace NorviMex.Views.DiagnosticoOvinocultura
{
    public partial class DiagOvino01Page : ContentPage
    {
        public DiagOvino01Page()
        {
            // Builds the XAML-declared controls; named elements exist only after this.
            InitializeComponent();
        }
    }
}
