/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Forms;
using Prism.Services;
using Prism.Navigation;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace NorviMex.Views.DiagnosticoOvinocultura
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DiagOvino03Page : ContentPage
	{
		public DiagOvino03Page ()
		{
			// Loads the XAML layout, so it must run before any named element is used.
			InitializeComponent ();
		}
	}
}
