/*
 * Code-behind page whose constructor only loads the layout declared in its XAML.
 */
using Xamarin.Forms;

namespace NorviMex.Views.DiagnosticoLeite
{
    public partial class DiagnosticoLeite0307QualidadePage
    {
        public DiagnosticoLeite0307QualidadePage()
        {
            InitializeComponent ();
        }
    }
}
