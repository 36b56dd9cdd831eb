/*
 * Start-up checks on a fresh Telefone: the splash lands on the login page with no phone errors,
 * and every concrete page type under the Views namespaces is built through the Prism container and
 * gets its expected view model as binding context.
 */
using System.Linq;
using NorviMex.Views;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;
using Xunit;

namespace NorviMex.Tests.App
{
    public class InicioTests
    {
        [Fact]
        public void Splash_inicia_o_app_na_tela_de_login()
        {
            using (var t = new Telefone())
            {
                Assert.IsType<LoginPage>(t.Pagina);
                Assert.Contains("Entrar", t.Tela);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Toda_pagina_registrada_abre_com_seu_view_model()
        {
            using (var t = new Telefone())
            {
                var paginas = typeof(NorviMex.App).Assembly.GetTypes()
                    .Where(p => typeof(Page).IsAssignableFrom(p) && p.Namespace.StartsWith("NorviMex.Views") && !p.IsAbstract)
                    .ToList();
                // Pins the number of concrete pages found by the filter above, so adding or
                // removing a page type changes this count.
                Assert.Equal(103, paginas.Count);
                foreach (var tipo in paginas)
                {
                    // As the navigation service makes a page: the registered type, then its view model.
                    var pagina = PrismContainer.Current.CreatePage(tipo.Name);
                    // Turning autowiring on only when the page left it unset makes
                    // ViewModelLocator attach the view model.
                    if (ViewModelLocator.GetAutowireViewModel(pagina) == null)
                        pagina.SetValue(ViewModelLocator.AutowireViewModelProperty, true);
                    var vm = PrismContainer.Current.GetViewModelType(tipo);
                    // The page's type name is the failure message, naming the page with no view
                    // model mapped.
                    Assert.True(vm != null, tipo.Name);
                    Assert.IsType(vm, pagina.BindingContext);
                }
            }
        }
    }
}
