/*
 * Exercises the configuration screen end to end through the Telefone harness: backup export to the
 * server, server selection and the support contact buttons. Each test builds its own Telefone
 * inside a using block. It drives the UI by taps, or by running view model commands through
 * NaTela, and then checks the recorded alerts, files under the harness Home folder or captured
 * console output. The backup test seeds photos with the Foto helper, which needs a logged-in user
 * with at least one event.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json.Nodes;
using NorviMex.Core.Models;
using NorviMex.Helpers;
using NorviMex.ViewModels;
using NorviMex.Views;
using Xunit;

namespace NorviMex.Tests.App
{
    /// <summary>Configuration — server address, database backup, support contacts.</summary>
    public class ConfiguracaoTests
    {
        [Fact]
        public void Backup_pelo_view_model_envia_banco_e_fotos_nao_sincronizadas()
        {
            using (var t = new Telefone())
            {
                // Entrar runs first because Foto reads the user's events. One photo is left
                // unsynced and one synced, so the zip can be told apart from the JSON dump.
                t.Entrar();
                Foto(t, "pendente.jpg", sincronizada: false);
                Foto(t, "enviada.jpg", sincronizada: true);
                t.Phone.Menu();
                t.Phone.Tap("Ajuda");
                var vm = t.ViewModel<ConfiguracaoPageViewModel>();
                // Respostas is set before the command so the confirmation it raises is answered
                // "Sim"; the next test shows that a "Não" stops the export.
                t.Respostas = new[] { "Sim" };
                t.NaTela(() => vm.BtnExportarBancoCommand.Execute(null));

                Assert.Equal("Sucesso!: Operação realizada com sucesso!", t.Alertas.Last());
                // Single() asserts that exactly one backup folder was written under
                // servidor/backups, and its name ends with the login.
                var pasta = Directory.GetDirectories(Path.Combine(t.Home, "servidor", "backups")).Single();
                Assert.EndsWith("_maria", pasta);
                // Only the unsynced photo goes into the zip beside the database file, yet the JSON
                // dump below still lists both photo rows (2) and the 5 events.
                using (var zip = ZipFile.OpenRead(Path.Combine(pasta, "Backup.zip")))
                    Assert.Equal(new[] { "Database_personal.db3", "pendente.jpg" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
                var dump = JsonNode.Parse(File.ReadAllText(Path.Combine(pasta, "str.json")));
                Assert.Equal("maria", (string)dump["login"]);
                Assert.Equal("1.0", (string)dump["versao"]);
                Assert.Equal(5, dump["Eventos"].AsArray().Count);
                Assert.Equal(2, dump["EventoFotos"].AsArray().Count);
            }
        }

        [Fact]
        public void Backup_pede_confirmacao_e_com_servidor_fora_mostra_erro()
        {
            // servidorNoAr false starts the harness with the server unreachable, so a confirmed
            // export has to fail.
            using (var t = new Telefone(servidorNoAr: false))
            {
                t.Phone.Tap("settings.png");
                t.Respostas = new[] { "Não" };
                t.Phone.Tap("Exportar Banco");
                // Declining leaves only the confirmation prompt itself in Alertas, so nothing else
                // ran.
                Assert.Single(t.Alertas);
                t.Respostas = new[] { "Sim" };
                t.Phone.Tap("Exportar Banco");

                // Confirming adds a second prompt and then the error, three alerts in all with the
                // error at index 2, and the app stays on ConfiguracaoPage.
                Assert.Equal(3, t.Alertas.Count);
                Assert.StartsWith("Erro: ", t.Alertas[2]);
                Assert.IsType<ConfiguracaoPage>(t.Pagina);
            }
        }

        [Fact]
        public void Escolha_do_servidor_muda_a_configuracao_e_o_rotulo()
        {
            using (var t = new Telefone())
            {
                t.Phone.Tap("settings.png");
                var vm = t.ViewModel<ConfiguracaoPageViewModel>();
                // The server label is not on screen until a server is chosen under Configurações.
                Assert.Equal("1.0", vm.Versao);
                Assert.DoesNotContain("Fora da Casa Rural", t.Tela);
                t.Phone.Tap("Configurações");
                t.Phone.Tap("Fora da Casa Rural");

                Assert.Equal("Fora da Casa Rural", vm.Servidor);
                // Choosing a server changes the REST base URL in Utils and also writes it to
                // Documents/settings.json under the harness Home.
                Assert.Equal("http://servidor-externo.example:5000/ComprovaV2/", Utils.UrlRest);
                Assert.Contains("http://servidor-externo.example:5000/ComprovaV2/", File.ReadAllText(Path.Combine(t.Home, "Documents", "settings.json")));

                t.Phone.Tap("Teste (PC1)");
                // After picking "Teste (PC1)", the label reads "PC (Y)" rather than the option's
                // text.
                Assert.Equal("PC (Y)", vm.Servidor);
                Assert.Contains("http://estacao-dev.example/ExtranetRestful/", File.ReadAllText(Path.Combine(t.Home, "Documents", "settings.json")));
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Contatos_chegam_ao_aparelho_e_o_whatsapp_so_depois_de_confirmar()
        {
            using (var t = new Telefone())
            {
                t.Phone.Tap("settings.png");
                // Console.Out is swapped for a StringWriter because the launchers' actions show up
                // only as console lines. The finally puts the old writer back, so later tests
                // still write to the real console.
                var tela = new StringWriter();
                var antes = Console.Out;
                Console.SetOut(tela);
                try
                {
                    // Answering "Cancelar" to the WhatsApp prompt must not open a chat; only the
                    // "Sim" on the second tap does.
                    t.Respostas = new[] { "Cancelar" };
                    t.Phone.Tap("whatsapp_black.png");
                    Assert.DoesNotContain("[WhatsApp]", tela.ToString());
                    t.Respostas = new[] { "Sim" };
                    t.Phone.Tap("whatsapp_black.png");
                    t.Phone.Tap("email_black.png");
                    t.Phone.Tap("phone.png");
                }
                finally { Console.SetOut(antes); }

                Assert.Contains("[WhatsApp] chat with +5500900000000", tela.ToString());
                // The WhatsApp message carries the app version wrapped in asterisks, "*1.0*".
                Assert.Contains("Versão: *1.0*", tela.ToString());
                Assert.Contains("[Launcher] mailto:suporte@suporte.example?subject=", tela.ToString());
                Assert.Contains("[Launcher] tel:000 0000-0000", tela.ToString());
            }
        }

        /// <summary>A photo of the user's first event, its file in the phone's Documents.</summary>
        private static void Foto(Telefone t, string nome, bool sincronizada)
        {
            // Writes a three-byte file under Documents and inserts an EventoFoto row that points
            // at it for the first event in the repository. First() throws if there are no events,
            // so Entrar must run before this.
            var caminho = Path.Combine(t.Home, "Documents", nome);
            File.WriteAllBytes(caminho, new byte[] { 1, 2, 3 });
            var banco = t.Banco;
            banco.EventoFotoRepository.Incluir(new EventoFoto
            {
                eventoid = banco.EventoRepository.ObterTodos().First().eventoid,
                caminhofoto = caminho,
                issincronizado = sincronizada
            });
        }
    }
}
