/*
 * Code-behind for a Xamarin.Forms page that only loads its XAML-compiled layout and adds no
 * behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoAgroindustria
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAgroIndustria06AInformacaoProducaoPage : ContentPage
    {
        public DiagAgroIndustria06AInformacaoProducaoPage()
        {
            // Builds the XAML-declared controls, so named elements can be used only after this
            // call.
            InitializeComponent();
        }
    }
}
