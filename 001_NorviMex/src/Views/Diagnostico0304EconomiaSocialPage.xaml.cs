/*
 * Code-behind for a Xamarin.Forms page with compiled XAML; its constructor only loads that markup.
 */
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Diagnostico0304EconomiaSocialPage : ContentPage
    {
        public Diagnostico0304EconomiaSocialPage()
        {
            // Elements named in the XAML stay unset until this call runs.
            InitializeComponent();
        }
    }
}
