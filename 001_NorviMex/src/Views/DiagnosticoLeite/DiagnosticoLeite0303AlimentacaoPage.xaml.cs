/*
 * Code-behind for a Xamarin.Forms page whose layout comes from compiled XAML; it adds no behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoLeite
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagnosticoLeite0303AlimentacaoPage : ContentPage
    {
        public DiagnosticoLeite0303AlimentacaoPage()
        {
            // Builds the XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
