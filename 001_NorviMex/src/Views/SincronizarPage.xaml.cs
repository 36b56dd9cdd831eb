/*
 * Code-behind for a Xamarin.Forms page whose constructor only builds its XAML-declared controls.
 */
using Xamarin.Forms;
using NorviMex.ViewModels;

namespace NorviMex.Views
{
    public partial class SincronizarPage : ContentPage
    {
        public SincronizarPage()
        {
            InitializeComponent();
        }
    }
}
