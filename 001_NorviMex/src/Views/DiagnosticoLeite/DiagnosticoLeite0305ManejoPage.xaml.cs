/*
 * Code-behind for a XAML-compiled content page whose constructor only builds the markup-defined
 * UI.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoLeite
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagnosticoLeite0305ManejoPage : ContentPage
    {
        public DiagnosticoLeite0305ManejoPage()
        {
            // Must run before any named element from the XAML is touched.
            InitializeComponent();
        }
    }
}
