/*
 * Xamarin.Forms page whose layout comes entirely from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoApicultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagApicultura01Page : ContentPage
    {
        public DiagApicultura01Page()
        {
            // Builds the controls declared in XAML, so it must run before any named element is
            // used.
            InitializeComponent();
        }
    }
}
