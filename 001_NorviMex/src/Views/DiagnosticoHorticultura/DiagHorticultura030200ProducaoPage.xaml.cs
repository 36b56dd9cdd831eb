/*
 * A Xamarin.Forms content page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NorviMex.Views;

namespace NorviMex.Views.DiagnosticoHorticultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagHorticultura030200ProducaoPage : ContentPage
    {
        public DiagHorticultura030200ProducaoPage()
        {
            // Builds the controls declared in XAML, which must happen before any of them are used.
            InitializeComponent();
        }
    }
}
