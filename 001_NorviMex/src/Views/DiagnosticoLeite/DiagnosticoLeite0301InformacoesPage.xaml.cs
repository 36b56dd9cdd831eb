/*
 * Xamarin.Forms page code-behind whose user interface is built from XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoLeite {
    public partial class DiagnosticoLeite0301InformacoesPage : Xamarin.Forms.ContentPage {

        public DiagnosticoLeite0301InformacoesPage() {
            // Builds the XAML layout; named elements stay null until this call.
            this.InitializeComponent();
        }
    }
}
