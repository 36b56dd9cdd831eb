/*
 * Code-behind for a Xamarin.Forms page; the constructor only builds it from XAML compiled at build
 * time.
 */
using NorviMex.ViewModels;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoHorticultura
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagHorticultura0305SonhoPage : ContentPage
    {
        public DiagHorticultura0305SonhoPage()
        {
            InitializeComponent();
        }
    }
}
