/*
 * Code-behind for a Xamarin.Forms page whose content comes entirely from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoLeite
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DiagnosticoLeite0304SanidadePage : ContentPage
	{
		public DiagnosticoLeite0304SanidadePage()
		{
			// Builds the XAML-defined controls, so code using them must run after this call.
			InitializeComponent ();
		}
	}
}
