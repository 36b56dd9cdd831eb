/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in its XAML.
 */
using System.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoPiscicultura {
    public partial class DiagPiscicultura01InformacaoProducaoPage : ContentPage {
        public DiagPiscicultura01InformacaoProducaoPage() {
            // Loads the XAML-defined controls; skipping this call leaves the page without them.
            this.InitializeComponent();
        }
    }
}
