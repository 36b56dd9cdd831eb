/*
 * Xamarin.Forms page code-behind whose XAML layout is compiled at build time.
 */
namespace NorviMex.Views.Aluno
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListaAlunosPage : ContentPage
    {
        public ListaAlunosPage()
        {
            // Builds the XAML-declared controls; named elements are null until this runs.
            this.InitializeComponent();
        }
    }
}
