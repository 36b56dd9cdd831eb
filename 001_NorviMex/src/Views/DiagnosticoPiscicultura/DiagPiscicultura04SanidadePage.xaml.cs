/*
 * Code-behind for a Xamarin.Forms page whose constructor only loads its compiled XAML layout.
 */
using NorviMex.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoPiscicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagPiscicultura04SanidadePage : ContentPage
    {
        public DiagPiscicultura04SanidadePage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
