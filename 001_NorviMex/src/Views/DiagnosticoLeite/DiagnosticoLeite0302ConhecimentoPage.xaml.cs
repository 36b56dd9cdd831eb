/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoLeite
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagnosticoLeite0302ConhecimentoPage : ContentPage
    {
        public DiagnosticoLeite0302ConhecimentoPage()
        {
            // Loads the XAML-declared controls; the constructor adds nothing else.
            InitializeComponent();
        }
    }
}
