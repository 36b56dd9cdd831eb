/*
 * Xamarin.Forms page whose content comes entirely from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusSuinocultura
{
    public partial class DiagSuinocultura05Page : ContentPage
    {
        public DiagSuinocultura05Page()
        {
            // Builds the XAML-declared controls; run this before touching any of them.
            InitializeComponent();
        }
    }
}
