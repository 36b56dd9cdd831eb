using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoAgroindustria
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAgroIndustria06AInformacaoProducaoPage : ContentPage
    {
        public DiagAgroIndustria06AInformacaoProducaoPage()
        {
            // Builds the compiled XAML controls; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
