/*
 * Code-behind for a Xamarin.Forms page whose content comes from its build-time compiled XAML,
 * adding no logic.
 */
using NorviMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0314ManejoProdutivoPage : ContentPage
    {
        public DiagBoviCorte0314ManejoProdutivoPage()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
