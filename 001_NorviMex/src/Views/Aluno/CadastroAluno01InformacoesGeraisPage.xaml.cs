/*
 * Xamarin.Forms page code-behind whose constructor only builds the layout declared in its XAML.
 */
using Xamarin.Forms;

namespace NorviMex.Views.Aluno
{
    public partial class CadastroAluno01InformacoesGeraisPage : ContentPage
    {
        public CadastroAluno01InformacoesGeraisPage()
        {
            InitializeComponent();
        }
    }
}
