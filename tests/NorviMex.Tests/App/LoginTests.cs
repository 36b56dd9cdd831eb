using System;
using System.Linq;
using Flurl.Http;
using NorviMex.Core.Models;
using NorviMex.Droid;
using NorviMex.Helpers;
using NorviMex.ViewModels;
using NorviMex.Views;
using Xamarin.Forms;
using Xunit;

namespace NorviMex.Tests.App
{
    /// <summary>Log in, the menu, the home page and log out.</summary>
    public class LoginTests
    {
        [Fact]
        public void Login_pelo_view_model_chega_ao_inicio_com_nome_menu_e_agenda()
        {
            using (var t = new Telefone())
            {
                var vm = t.ViewModel<LoginPageViewModel>();
                vm.Login = "maria";
                vm.Senha = "1234";
                // NaTela posts the command to the phone's main thread and pumps until idle, so the
                // navigation to HomePage has finished before the asserts run.
                t.NaTela(() => vm.BtnLoginCommand.Execute(null));

                Assert.IsType<HomePage>(t.Pagina);
                var home = t.ViewModel<HomePageViewModel>();
                Assert.Equal("MARIA APARECIDA SOUZA", home.Nome);
                Assert.Equal(5, home.QtdeTotalEventos);
                // Right after the first download all 5 events sit in the last chart entry and the
                // first two are 0; the situation test below moves some of them.
                Assert.Equal(new float[] { 0, 0, 5 }, home.Grafico.Entries.Select(e => e.Value));
                Assert.Equal(new[] { "Início", "Agenda", "Diagnóstico e Acompanh.", "Sincronizar", "Ajuda", "Sair" }, Titulos(t));
                Assert.Equal(5, t.Banco.EventoRepository.ObterTodos().Count(e => e.usuarioid == 1));
                // Exactly two log rows in this order; ToList fixes the repository's order before
                // the comparison.
                Assert.Equal(new[] { "Aparelho", "Login" }, t.Banco.LogRepository.ObterTodos().ToList().Select(l => l.marcador));
                Assert.True(Pessoa.IsExiste());
                Assert.True(Pessoa.JwtDataExpiracaoToken > DateTime.UtcNow);
                // An empty list means the login raised no dialog at all.
                Assert.Empty(t.Alertas);
            }
        }

        [Fact]
        public void Campo_vazio_e_senha_errada_nao_entram()
        {
            using (var t = new Telefone())
            {
                // Tapping Entrar with an empty password gives the first warning, and the form
                // stays up for the next attempt.
                t.Entrar("maria", "");
                t.Phone.Type("Senha", "errada");
                // the Return key on the password entry
                t.NaTela(() => ((Entry)((ContentPage)t.Pagina).FindByName("Senha")).SendCompleted());

                // Alerts are noted in the order shown: the empty-field warning from the tap, then
                // the invalid-credentials error for the wrong password.
                Assert.Equal(new[] { "Aviso: Preencha os campos usuário e senha para acessar", "Erro: Usuário e/ou senha inválidos" }, t.Alertas);
                Assert.IsType<LoginPage>(t.Pagina);
                Assert.False(Pessoa.IsExiste());
            }
        }

        [Fact]
        public void Falha_ao_baixar_a_agenda_avisa_e_entra_assim_mesmo()
        {
            using (var t = new Telefone())
            {
                // The server goes away between the login and the agenda.
                FlurlHttp.GlobalSettings.BeforeCall = c =>
                {
                    // Stopping the server inside the BeforeCall hook makes only the /eventos
                    // request fail, after the login itself has succeeded; Task.Run plus Wait keeps
                    // the hook synchronous.
                    if (c.Request.Url.Path.EndsWith("/eventos")) System.Threading.Tasks.Task.Run(() => t.Servidor.StopAsync()).Wait();
                };
                // FlurlHttp.GlobalSettings is process-wide, so the hook is cleared in finally to
                // keep it from stopping servers in later tests.
                try { t.Entrar(); }
                finally { FlurlHttp.GlobalSettings.BeforeCall = null; }

                Assert.Equal(new[] { "Aviso: Erro ao atualizar a agenda." }, t.Alertas);
                Assert.IsType<HomePage>(t.Pagina);
                // The agenda never arrived, so the home page counts 0 events, yet the session is
                // still stored.
                Assert.Equal(0, t.ViewModel<HomePageViewModel>().QtdeTotalEventos);
                Assert.True(Pessoa.IsExiste());
            }
        }

        [Fact]
        public void Inicio_conta_so_os_eventos_do_usuario_por_situacao()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                var banco = t.Banco;
                var eventos = banco.EventoRepository.ObterTodos().ToList();
                // Three of the user's five events get different states and the other two stay
                // untouched. The extra event for user 2 must not count, so the total stays 5 and
                // the chart reads {1, 1, 2}.
                Mudar(eventos[0], iniciado: true, finalizado: true, sincronizado: false);
                Mudar(eventos[1], iniciado: true, finalizado: true, sincronizado: true);
                Mudar(eventos[2], iniciado: true, finalizado: false, sincronizado: false);
                eventos.Take(3).ToList().ForEach(banco.EventoRepository.Alterar);
                banco.EventoRepository.Incluir(new Evento { chave = "ETEAID1", usuarioid = 2 });

                // Opening Início from the menu builds the home page again, so it reads the counts
                // from the changed rows.
                t.Phone.Menu();
                t.Phone.Tap("Início");

                var home = t.ViewModel<HomePageViewModel>();
                Assert.Equal(5, home.QtdeTotalEventos);
                Assert.Equal(new float[] { 1, 1, 2 }, home.Grafico.Entries.Select(e => e.Value));
            }
        }

        [Fact]
        public void Menu_abre_as_paginas_e_conta_os_pendentes_a_cada_5_segundos()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                t.Phone.Menu();
                t.Phone.Tap("Agenda");
                Assert.IsType<EventosPage>(t.Pagina);
                t.Phone.Menu();
                t.Phone.Tap("Ajuda");
                Assert.IsType<ConfiguracaoPage>(t.Pagina);
                var sincronizar = Menu(t).Single(m => m.Titulo == "Sincronizar");
                // While no event is finished and unsynced, the Sincronizar entry hides its
                // counter.
                Assert.False(sincronizar.IsObservacaoVisivel);

                var banco = t.Banco;
                var evento = banco.EventoRepository.ObterTodos().First();
                Mudar(evento, iniciado: true, finalizado: true, sincronizado: false);
                banco.EventoRepository.Alterar(evento);
                // The counter refreshes on a timer, so the loop polls for up to 8 seconds. Each
                // Pump lets the timer's update run on the main thread.
                var ate = DateTime.Now.AddSeconds(8);
                while (Menu(t).Single(m => m.Titulo == "Sincronizar").Observacao != "1" && DateTime.Now < ate)
                {
                    System.Threading.Thread.Sleep(100);
                    t.Phone.Pump();
                }

                sincronizar = Menu(t).Single(m => m.Titulo == "Sincronizar");
                Assert.Equal("1", sincronizar.Observacao);
                Assert.True(sincronizar.IsObservacaoVisivel);
            }
        }

        [Fact]
        public void Sair_confirma_limpa_a_sessao_e_o_reinicio_segue_a_sessao()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                // Properties made inactive: after a restart the menu has no diagnostics.
                var banco = t.Banco;
                foreach (var p in banco.PropriedadeRepository.ObterTodos().ToList())
                {
                    p.isativo = false;
                    banco.PropriedadeRepository.Alterar(p);
                }
                // With a stored session the restart lands on HomePage, and the menu is built again
                // from the now inactive properties.
                Reiniciar(t);
                Assert.IsType<HomePage>(t.Pagina);
                Assert.DoesNotContain("Diagnóstico e Acompanh.", Titulos(t));

                // The first Sair is answered "Não" and must keep the session; the second, answered
                // "Sim", ends it.
                t.Respostas = new[] { "Não" };
                t.Phone.Menu();
                t.Phone.Tap("Sair");
                Assert.True(Pessoa.IsExiste());
                t.Respostas = new[] { "Sim" };
                t.Phone.Menu();
                t.Phone.Tap("Sair");

                Assert.IsType<LoginPage>(t.Pagina);
                Assert.False(Pessoa.IsExiste());
                // Logout clears the session and the password but keeps the login name for the
                // form.
                Assert.Null(Pessoa.Senha);
                Assert.Equal("maria", t.ViewModel<LoginPageViewModel>().Login);
                // A second restart after logout must land on the login page, so the start-up page
                // follows whether a session is stored.
                Reiniciar(t);
                Assert.IsType<LoginPage>(t.Pagina);
            }
        }


        /// <summary>
        /// Changes the three flags in memory only; callers save them with EventoRepository.Alterar.
        /// </summary>
        private static void Mudar(Evento e, bool iniciado, bool finalizado, bool sincronizado)
        {
            e.isiniciado = iniciado;
            e.isfinalizado = finalizado;
            e.issincronizado = sincronizado;
        }

        /// <summary>
        /// The menu belongs to the MainPage's view model, not to the detail page shown, so it is
        /// read from Application.Current.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AppMenuItem> Menu(Telefone t) =>
            ((MainPageViewModel)Application.Current.MainPage.BindingContext).Menu;

        private static string[] Titulos(Telefone t) => Menu(t).Select(m => m.Titulo).ToArray();

        /// <summary>The user leaves the app (back until it closes) and opens it again.</summary>
        private static void Reiniciar(Telefone t)
        {
            // Presses Back at most 10 times; if the app is not closed by then the assert fails.
            for (int i = 0; i < 10 && !t.Phone.Closed; i++)
                t.Phone.Back();
            Assert.True(t.Phone.Closed);
            t.Phone.Start(typeof(SplashActivity).Assembly);
        }
    }
}
