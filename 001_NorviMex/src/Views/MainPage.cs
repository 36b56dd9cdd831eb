/*
 * A master-detail page that builds its layout when constructed.
 */
using Xamarin.Forms;

namespace NorviMex.Views
{
    public partial class MainPage : MasterDetailPage
    {
        public MainPage()
        {
            // Named child elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
