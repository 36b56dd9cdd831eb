/*
 * Code-behind for a content page whose XAML is compiled at build time; the constructor only loads
 * that layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoOvinocultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagOvino07Page : ContentPage
    {
        public DiagOvino07Page()
        {
            InitializeComponent();
        }
    }
}
