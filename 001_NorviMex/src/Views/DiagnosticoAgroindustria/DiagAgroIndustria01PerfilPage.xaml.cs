/*
 * Code-behind for a XAML page whose constructor only loads its compiled layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.OpenWhatsApp;
using Prism.Navigation;
using NorviMex.ViewModels;

namespace NorviMex.Views.DiagnosticoAgroindustria
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DiagAgroIndustria01PerfilPage : ContentPage
	{
		public DiagAgroIndustria01PerfilPage ()
		{
			// Named XAML elements stay null until this call builds them.
			InitializeComponent ();
		}
	}
}
