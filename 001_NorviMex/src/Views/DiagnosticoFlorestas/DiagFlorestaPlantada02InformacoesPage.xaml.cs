/*
 * A Xamarin.Forms page with no logic of its own; its XAML supplies the layout.
 */
using Xamarin.Forms;

namespace NorviMex.Views.DiagnosticoFlorestas
{
    public partial class DiagFlorestaPlantada02InformacoesPage : ContentPage
    {
        public DiagFlorestaPlantada02InformacoesPage()
        {
            InitializeComponent();
        }
    }
}
