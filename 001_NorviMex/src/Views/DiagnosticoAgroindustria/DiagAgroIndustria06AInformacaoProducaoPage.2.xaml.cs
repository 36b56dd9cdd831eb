using NorviMex.Utils;
using NorviMex.ViewModels.DiagnosticoAgroindustria;
using DLToolkit.Forms.Controls;
using Microcharts;
using SkiaSharp;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.DiagnosticoAgroindustria
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagAgroIndustria06AInformacaoProducaoPage : ContentPage
	{
		/// <summary>
		/// No BindingContext is set here; Prism's AutowireViewModel in the XAML attaches the view
		/// model.
		/// </summary>
		public DiagAgroIndustria06AInformacaoProducaoPage ()
		{
			// Builds the XAML pickers and entries bound to DiagnosticoAgroindustria.
			InitializeComponent ();
		}
	}
}
