/*
 * A Xamarin.Forms content page whose layout comes entirely from its compiled XAML, with no added
 * logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views.Aluno
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CadastroAluno03MinisteriodoTrabalhoPage : ContentPage
    {
        public CadastroAluno03MinisteriodoTrabalhoPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
