/*
 * Xamarin.Forms page code-behind; its layout and controls are declared in the paired XAML file.
 */
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoGranjaPlusAvicultura
{
    public partial class DiagAvicultura07Page : ContentPage
    {        
        public DiagAvicultura07Page()
        {
            // Builds the XAML-declared controls, so it must run before any code uses them.
            InitializeComponent();
        }
    }
}
