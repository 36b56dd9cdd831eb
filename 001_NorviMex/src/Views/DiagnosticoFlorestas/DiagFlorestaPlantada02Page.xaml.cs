using Rg.Plugins.Popup.Services;
using GARSAREL.Framework.Base.Contract.Modelos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoFlorestas
{
    public partial class DiagFlorestaPlantada02Page : ContentPage
    {
        public DiagFlorestaPlantada02Page()
        {
            // Builds the controls declared in the XAML; named elements stay null before this.
            InitializeComponent();
        }
    }
}
