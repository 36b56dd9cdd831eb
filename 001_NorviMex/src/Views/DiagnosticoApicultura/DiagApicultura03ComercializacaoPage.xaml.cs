using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microcharts;
using SkiaSharp;


namespace NorviMex.Views.DiagnosticoApicultura
{
    /// <summary>
    /// Page para o Pilar de Comercialização da aba de Diagnóstico de Apicultura
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagApicultura03ComercializacaoPage : ContentPage
    {

        public DiagApicultura03ComercializacaoPage()
        {
            // Builds the controls from XAML; the Prism autowire attribute there attaches the view
            // model these bindings read.
            InitializeComponent();
        }

    }

}
