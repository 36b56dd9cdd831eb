/*
 * Code-behind that builds a Xamarin.Forms page from its XAML markup.
 */
using Xamarin.Forms;

namespace NorviMex.Views.DiagnosticoAgroindustria
{
    public partial class DiagAgroIndustria03AdministracaoPage : ContentPage
    {
        public DiagAgroIndustria03AdministracaoPage()
        {
            // Loads the XAML-declared content; without it the page shows nothing.
            InitializeComponent();
        }
    }
}
