/*
 * Code-behind for a Xamarin.Forms page holding no logic; its content and layout come entirely from
 * its XAML.
 */
using NorviMex.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoHorticultura
{      
        [XamlCompilation(XamlCompilationOptions.Compile)]
        public partial class DiagHorticultura0306ObservacaoPage : ContentPage
        {
            public DiagHorticultura0306ObservacaoPage()
            {
                InitializeComponent();
            }
        }
    
}
