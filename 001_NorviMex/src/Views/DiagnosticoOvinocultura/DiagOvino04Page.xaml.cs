/*
 * Xamarin.Forms page whose constructor only builds its XAML-declared layout.
 */
using Xamarin.Forms;

namespace NorviMex.Views.DiagnosticoOvinocultura
{
    public partial class DiagOvino04Page : ContentPage
    {
        public DiagOvino04Page ()
        {
            InitializeComponent();
        }
    }
}
