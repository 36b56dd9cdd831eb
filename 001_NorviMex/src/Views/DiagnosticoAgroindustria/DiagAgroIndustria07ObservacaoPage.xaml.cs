/*
 * Code-behind for a XAML-defined content page whose constructor just builds its compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoAgroindustria
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAgroIndustria07ObservacaoPage : ContentPage
    {
        public DiagAgroIndustria07ObservacaoPage()
        {
            // InitializeComponent is generated from the page's XAML; without this call the page's
            // controls are never created.
            InitializeComponent();
        }
    }
}
