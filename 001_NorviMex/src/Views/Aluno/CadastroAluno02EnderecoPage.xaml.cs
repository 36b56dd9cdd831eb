/*
 * Xamarin.Forms content page whose constructor only builds the layout declared in its paired XAML.
 */
using Xamarin.Forms;
using Prism.Mvvm;
using System.Runtime.CompilerServices;
using NorviMex.ViewModels.Aluno;

namespace NorviMex.Views.Aluno
{
    public partial class CadastroAluno02EnderecoPage : ContentPage
    {
        public CadastroAluno02EnderecoPage()
        {
            // Builds the XAML-declared elements, so named elements are null until this runs.
            InitializeComponent();
        }

    }
}
