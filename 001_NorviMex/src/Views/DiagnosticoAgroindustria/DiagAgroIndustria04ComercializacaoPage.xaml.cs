/*
 * Xamarin.Forms page code-behind whose content is declared entirely in XAML.
 */
using Xamarin.Forms;

namespace NorviMex.Views.DiagnosticoAgroindustria
{
    public partial class DiagAgroIndustria04ComercializacaoPage : ContentPage
    {
        public DiagAgroIndustria04ComercializacaoPage()
        {
            // Builds the XAML-declared controls; they cannot be used before this runs.
            InitializeComponent();
        }
    }
}
