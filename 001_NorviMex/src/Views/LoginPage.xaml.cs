/*
 * Builds the XAML login view, then sets Usuario's NextEntry to Senha and gives Usuario a keyboard
 * that capitalizes every character.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorviMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates both fields; before it they are null.
            Usuario.NextEntry = Senha;
            
            Usuario.Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeCharacter);
        }
    }
}
