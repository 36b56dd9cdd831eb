/*
 * Xamarin.Forms content page whose constructor only loads its XAML-declared layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
namespace NorviMex.Views.DiagnosticoApicultura
{
    public partial class DiagApicultura04ManejoPage : ContentPage
    {
        public DiagApicultura04ManejoPage()
        {
            // Builds the XAML-declared controls, so any code using them must come after this call.
            InitializeComponent();
        }
	}
}
