/*
 * A Xamarin.Forms page whose content comes from its XAML, which the constructor loads.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusSuinocultura
{
    public partial class DiagSuinocultura01Page : ContentPage
    {
        public DiagSuinocultura01Page() : base()
        {
            this.InitializeComponent();
        }
    }
}
