/*
 * Xamarin.Forms page code-behind whose constructor just builds the layout declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Mvvm;

namespace NorviMex.Views
{
    public partial class Diagnostico030305AtividadePage : ContentPage
    {
        public Diagnostico030305AtividadePage()
        {
            // Creates the XAML-declared controls; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
