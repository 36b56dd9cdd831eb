/*
 * Xamarin.Forms page whose constructor just loads the layout declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusSuinocultura
{
    public partial class DiagSuinocultura06Page : global::Xamarin.Forms.ContentPage
    {
        public DiagSuinocultura06Page()
        {
            // Builds the XAML-declared controls; they are unset until this runs.
            InitializeComponent();
        }
    }
}
