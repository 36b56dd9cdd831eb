/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using NorviMex.Core.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Diagnostico02ProdutorPainelPage : ContentPage
    {
        public Diagnostico02ProdutorPainelPage()
        {
            // Builds the page's controls from the XAML; named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
