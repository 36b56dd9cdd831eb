/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoPiscicultura
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DiagPiscicultura02ConhecimentoPage : ContentPage
	{	
		public DiagPiscicultura02ConhecimentoPage ()
		{
			// Builds the controls declared in the XAML; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
