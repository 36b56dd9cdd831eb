/*
 * Code-behind for a content page whose layout is compiled from XAML at build time, with no logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoPiscicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagPiscicultura06ControleAlevinosPage : ContentPage
    {
        public DiagPiscicultura06ControleAlevinosPage()
        {
            // Creates the controls declared in XAML; named elements are null until it runs.
            InitializeComponent();
        }
    }
}
