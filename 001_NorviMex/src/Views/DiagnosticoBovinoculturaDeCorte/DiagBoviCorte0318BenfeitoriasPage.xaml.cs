/*
 * Xamarin.Forms page whose constructor only loads the layout defined in its XAML.
 */
using Xamarin.Forms;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
	public partial class DiagBoviCorte0318BenfeitoriasPage : ContentPage
	{
		public DiagBoviCorte0318BenfeitoriasPage()
		{
			InitializeComponent();
		}
	}
}
