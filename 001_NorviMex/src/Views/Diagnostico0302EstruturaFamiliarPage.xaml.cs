/*
 * A Xamarin.Forms content page whose only code loads its XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace NorviMex.Views {
    public partial class Diagnostico0302EstruturaFamiliarPage : global::Xamarin.Forms.ContentPage {
        public Diagnostico0302EstruturaFamiliarPage() {
            // Builds the controls declared in the page's paired XAML file.
            this.InitializeComponent();
        }
    }
}
