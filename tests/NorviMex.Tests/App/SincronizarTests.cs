using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using NorviMex.Core.Models;
using NorviMex.Server;
using NorviMex.ViewModels;
using Xunit;

namespace NorviMex.Tests.App
{
    /// <summary>Synchronising app → server and server → app, and the push messages.</summary>
    public class SincronizarTests
    {
        [Fact]
        public void Sincronizar_envia_os_eventos_finalizados_e_marca_tudo_sincronizado()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                // Two finished events, each with two check-ins and two photos; only the first gets
                // a WhatsApp number to send.
                var ateg = Finalizar(t, "ETEAID9001", whatsapp: "(67) 9 9999-8888");
                var curso = Finalizar(t, "ETEID9101");
                // Started only: not sent yet.
                var iniciado = t.Banco.EventoRepository.ObterTodos().First(e => e.chave == "ETEAID9003");
                // A lone Iniciado check-in on an event that is started but not finished must stay
                // unsynced (checked below).
                t.Banco.EventoRegistroRepository.Incluir(new EventoRegistro { eventoid = iniciado.eventoid, tiporegistro = "Iniciado", latitude = "-20.46", longitude = "-54.62", datahoraregistro = DateTime.Now, usuarioid = 1 });
                iniciado.isiniciado = true;
                t.Banco.EventoRepository.Alterar(iniciado);
                // A finished participant with no pessoaidaluno; after sync it must hold the id the
                // server assigned.
                t.Banco.EventoPessoaRepository.Incluir(new EventoPessoa
                {
                    nome = "CARLA DIAS", cpfcnpj = "39053344705", sexo = "F", datanascimento = new DateTime(1992, 3, 4),
                    educturmaid = 511, pessoaidinstrutor = 101, isiniciado = true, isfinalizado = true
                });

                var vm = AbrirSincronizar(t);
                // Only the two finished events count as pending; the merely started one does not.
                Assert.Equal(2, vm.QtdeTotalEventosParaSincronizar);
                // Console captures the progress lines the dialog writes while the tap runs.
                var tela = Console(() => t.Phone.Tap("sincronizar"));

                Assert.Equal("Aviso: Sincronização terminada.", t.Alertas.Last());
                Assert.Equal(0, vm.QtdeTotalEventosParaSincronizar);
                Assert.Equal(2, vm.QtdeTotalEventosSincronizados);
                // 2 events x 4 senders + the logs: 11% per report after the first 1%; the service's last report (100) stays at 100%.
                Assert.Equal(new[] { 0, 1, 12, 23, 34, 45, 56, 67, 78, 89, 100, 100 },
                    Regex.Matches(tela, @"\[progress\] Carregando \.\.\. (\d+)%").Select(m => int.Parse(m.Groups[1].Value)));

                var banco = t.Banco;
                // Both finished events are synced, and their WhatsApp flag is cleared once the
                // number has gone out.
                Assert.All(banco.EventoRepository.ObterTodos().Where(e => e.eventoid == ateg || e.eventoid == curso), e => Assert.True(e.issincronizado && !e.isatualizarwhatsapp));
                // Every check-in except the one on the merely started event is marked synced.
                Assert.All(banco.EventoRegistroRepository.ObterTodos(), r => Assert.Equal(r.eventoid != iniciado.eventoid, r.issincronizado));
                Assert.All(banco.EventoFotoRepository.ObterTodos(), f => Assert.True(f.issincronizado));
                Assert.All(banco.LogRepository.ObterTodos(), l => Assert.True(l.issincronizado));
                var aluno = banco.EventoPessoaRepository.ObterTodos().First(p => p.nome == "CARLA DIAS");
                Assert.True(aluno.issincronizado);
                // The local row now holds a server-assigned id, matched against the server's
                // alunos list below.
                Assert.NotEqual(0, aluno.pessoaidaluno);

                var servidor = Estado(t);
                // The number arrives in the server's whatsapp list under
                // educturmapessoapropriedadeid 7001 from the seed data.
                Assert.Equal("(67) 9 9999-8888", servidor["whatsapp"].AsArray().Single(w => (int)w["educturmapessoapropriedadeid"] == 7001)["whatsapp"].GetValue<string>());
                // 4 = the two check-ins of each finished event; the lone Iniciado is not sent.
                Assert.Equal(4, servidor["registros"].AsArray().Count);
                // Two photos per finished event land as .jpg files under the server's fotos
                // folder.
                Assert.Equal(4, Directory.GetFiles(Path.Combine(t.Home, "servidor", "fotos"), "*.jpg", SearchOption.AllDirectories).Length);
                Assert.Contains(servidor["alunos"].AsArray(), a => (string)a["nome"] == "CARLA DIAS" && (int)a["pessoaidaluno"] == aluno.pessoaidaluno);
                Assert.Contains(servidor["logs"].AsArray(), l => (string)l["marcador"] == "Sincronizar");
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Sincronizar_envia_os_diagnosticos_finalizados_e_o_acompanhamento()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                var b = t.Banco;
                // Eleven diagnostic repositories with one pending row each, so the screen counts
                // 11.
                Pendente(b.DiagnosticoPadraoRepository, 7001);
                Pendente(b.DiagnosticoAgroindustriaRepository, 7004);
                Pendente(b.DiagnosticoApiculturaRepository, 7005);
                Pendente(b.DiagnosticoBovinoculturaCorteRepository, 7001);
                Pendente(b.DiagnosticoGranjaPlusAviculturaRepository, 7001);
                Pendente(b.DiagnosticoGranjaPlusSuinoculturaRepository, 7001);
                Pendente(b.DiagnosticoHorticulturaRepository, 7003);
                Pendente(b.DiagnosticoLeiteRepository, 7002);
                Pendente(b.DiagnosticoMaisFlorestaPlantadaRepository, 7001);
                Pendente(b.DiagnosticoOvinoculturaRepository, 7001);
                Pendente(b.DiagnosticoPisciculturaRepository, 7001);
                // A single follow-up flagged ispendenteparasincronizar; the server check below
                // finds it by its anomes value.
                b.EducAterAcompanhamentoMaisInovacaoRepository.Incluir(new NorviMex.Core.Models.Sqlite.Acompanhamento.educateracompanhamentomaisinovacao
                {
                    educturmapessoapropriedadeid = 7001, ano = 2024, mes = 5, anomes = 202405, usuarioid = 1, ispendenteparasincronizar = true
                });

                var vm = AbrirSincronizar(t);
                Assert.Equal(11, vm.QtdeTotalDiagnosticosParaSincronizar);
                Assert.Equal(1, vm.QtdeTotalAcompanhamentoParaSincronizar);
                t.Phone.Tap("sincronizar");

                Assert.Equal("Aviso: Sincronização terminada.", t.Alertas.Last());
                // Pending counts drop to 0, and the synced counts reach 11 and 1.
                Assert.Equal(new[] { 0, 11, 0, 1 }, new[] { vm.QtdeTotalDiagnosticosParaSincronizar, vm.QtdeTotalDiagnosticosSincronizados, vm.QtdeTotalAcompanhamentoParaSincronizar, vm.QtdeTotalAcompanhamentoSincronizados });
                var servidor = Estado(t);
                // The server keeps one array per diagnostic type, and all 11 must hold exactly one
                // row.
                Assert.Equal(11, servidor["diagnosticos"].AsObject().Count(d => d.Value.AsArray().Count == 1));
                Assert.Single(servidor["acompanhamentos"].AsArray(), a => (int)a["anomes"] == 202405);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Sincronizar_apaga_as_fotos_antigas_e_arquiva_o_evento_antigo_nao_finalizado()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                var b = t.Banco;
                // Two started, unfinished events, 20 and 10 days old; the asserts expect only the
                // older one to be archived.
                var antigo = new Evento { chave = "ETEAID8001", usuarioid = 1, isiniciado = true, datainicio = DateTime.Today.AddDays(-20), datafim = DateTime.Today.AddDays(-20) };
                var recente = new Evento { chave = "ETEAID8002", usuarioid = 1, isiniciado = true, datainicio = DateTime.Today.AddDays(-10), datafim = DateTime.Today.AddDays(-10) };
                b.EventoRepository.Incluir(antigo);
                b.EventoRepository.Incluir(recente);
                // Synced and older than a month / unsynced and older than a month / unsynced and older than two months.
                var fotos = new[] { (-40, true), (-40, false), (-70, false) }.Select(f =>
                {
                    // Each photo gets a real file, so File.Exists shows which ones sync deletes.
                    var caminho = Path.Combine(t.Home, "Documents", Guid.NewGuid().ToString("N") + ".jpg");
                    File.WriteAllBytes(caminho, new byte[] { 1 });
                    b.EventoFotoRepository.Incluir(new EventoFoto { eventoid = antigo.eventoid, caminhofoto = caminho, issincronizado = f.Item2, datahora = DateTime.Today.AddDays(f.Item1) });
                    return caminho;
                }).ToList();

                AbrirSincronizar(t);
                t.Phone.Tap("sincronizar");

                // Expected: the synced 40-day photo and the unsynced 70-day photo are deleted, and
                // the unsynced 40-day one is kept.
                Assert.Equal(new[] { false, true, false }, fotos.Select(File.Exists));
                Assert.True(t.Banco.EventoRepository.ObterUnico(antigo.eventoid).isarquivado);
                Assert.False(t.Banco.EventoRepository.ObterUnico(recente.eventoid).isarquivado);
            }
        }

        [Fact]
        public void Servidor_fora_do_ar_mostra_o_erro_e_nada_fica_sincronizado()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                var eventoid = Finalizar(t, "ETEAID9001", "(67) 9 9812-3456");
                var vm = AbrirSincronizar(t);
                // The server is stopped after the screen has opened, so the screen's own counts
                // are already loaded and only the send fails.
                t.Servidor.StopAsync().Wait();

                t.Phone.Tap("sincronizar");

                // Exactly one alert, the error, with no completion notice after it.
                Assert.Equal("Erro: Erro ao sincronizar o(s) agendamento(s) realizado(s). Por favor, tente novamente.", Assert.Single(t.Alertas));
                Assert.Equal(1, vm.QtdeTotalEventosParaSincronizar);
                var banco = t.Banco;
                // The event stays pending with its WhatsApp flag still set, so a later sync sends
                // it again.
                Assert.Equal((false, true), (banco.EventoRepository.ObterUnico(eventoid).issincronizado, banco.EventoRepository.ObterUnico(eventoid).isatualizarwhatsapp));
                Assert.All(banco.EventoRegistroRepository.ObterTodos(), r => Assert.False(r.issincronizado));
                Assert.All(banco.EventoFotoRepository.ObterTodos(), f => Assert.False(f.issincronizado));
                Assert.All(banco.LogRepository.ObterTodos(), l => Assert.False(l.issincronizado));
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Sincronizar_traz_do_servidor_o_evento_novo_e_o_alterado()
        {
            // With servidorNoAr: false the test runs its own servers: one with unedited seed data
            // for the login, then one with edited data on the same URL.
            using (var t = new Telefone(servidorNoAr: false))
            {
                var servidor = Servidor(t);
                t.Entrar();
                // Stopping the first server frees the port before Servidor starts the next one on
                // the same URL.
                servidor.DisposeAsync().AsTask().Wait();
                using (Servidor(t, EventoNovoEAlterado))
                {
                    AbrirSincronizar(t);
                    t.Phone.Tap("sincronizar");

                    var eventos = t.Banco.EventoRepository.ObterTodos().ToList();
                    // The new event is added, and the changed event's place is updated on the
                    // existing row.
                    Assert.Equal("ATEG NOVO EVENTO", eventos.Single(e => e.chave == "ETEAID9009").cursodescricao);
                    Assert.Equal("GALPÃO NOVO", eventos.Single(e => e.chave == "ETEAID9002").localrealizacao);
                    // The assert expects two EventoPessoa rows with educturmaid 511 once the
                    // copied event arrives.
                    Assert.Equal(2, t.Banco.EventoPessoaRepository.ObterTodos().Count(p => p.educturmaid == 511));
                    Assert.Empty(t.Phone.Errors);
                }
            }
        }

        [Fact]
        public void Atualizacao_reabre_o_evento_sincronizado_ainda_na_agenda_e_exclui_so_o_que_saiu_sem_iniciar()
        {
            using (var t = new Telefone(servidorNoAr: false))
            {
                var servidor = Servidor(t);
                t.Entrar();
                servidor.DisposeAsync().AsTask().Wait();
                // Already sent, but the server lists it again: worked again from scratch.
                var reaberto = Finalizar(t, "ETEAID9002");
                var banco = t.Banco;
                var evento = banco.EventoRepository.ObterUnico(reaberto);
                // Marked synced by hand, the state a finished sync leaves behind.
                evento.issincronizado = true;
                banco.EventoRepository.Alterar(evento);
                // Started, then dropped by the server: kept.
                var iniciado = banco.EventoRepository.ObterTodos().First(e => e.chave == "ETDAID9201");
                iniciado.isiniciado = true;
                banco.EventoRepository.Alterar(iniciado);

                // The server now omits ETEAID9003 (never started) and ETDAID9201 (started above).
                using (Servidor(t, SemEventos("ETEAID9003", "ETDAID9201")))
                {
                    AbrirSincronizar(t);
                    t.Phone.Tap("sincronizar");

                    banco = t.Banco;
                    evento = banco.EventoRepository.ObterUnico(reaberto);
                    // The event listed again is reset: its flags are cleared and its photos and
                    // check-ins deleted.
                    Assert.False(evento.isiniciado || evento.isfinalizado || evento.issincronizado);
                    Assert.DoesNotContain(banco.EventoFotoRepository.ObterTodos(), f => f.eventoid == reaberto);
                    Assert.DoesNotContain(banco.EventoRegistroRepository.ObterTodos(), r => r.eventoid == reaberto);
                    // Dropped but started is kept; dropped and never started is removed.
                    Assert.NotNull(banco.EventoRepository.ObterUnico(iniciado.eventoid));
                    Assert.DoesNotContain(banco.EventoRepository.ObterTodos(), e => e.chave == "ETEAID9003");
                }
            }
        }

        [Fact]
        public void Atualizacao_baixa_os_diagnosticos_dos_programas_das_propriedades()
        {
            using (var t = new Telefone(servidorNoAr: false))
            {
                // The server's storage folder is filled before it starts, so the diagnostics are
                // already there at the first login.
                var pasta = Path.Combine(t.Home, "servidor");
                Directory.CreateDirectory(pasta);
                File.WriteAllText(Path.Combine(pasta, "estado.json"), new JsonObject
                {
                    ["diagnosticos"] = new JsonObject
                    {
                        ["DiagnosticoLeite"] = Diagnostico("educturmadiagnosticoleiteid", 5001, 7002),
                        ["DiagnosticoBovinoculturaCorte"] = Diagnostico("educturmadiagnosticobovinoculturacorteid", 5002, 7001),
                        ["DiagnosticoPadrao"] = Diagnostico("educturmadiagnosticoid", 5003, 7003),
                        // Another user's property: not this user's to download.
                        ["DiagnosticoMaisFlorestaPlantada"] = Diagnostico("educturmadiagnosticomaisflorestaplantadaid", 5004, 7105, usuarioid: 2)
                    }
                }.ToJsonString());
                using (Servidor(t))
                {
                    // The login download alone brings them in; no sync tap is needed.
                    t.Entrar();

                    var banco = t.Banco;
                    Assert.Equal(7002, banco.DiagnosticoLeiteRepository.ObterTodos().Single(d => d.educturmadiagnosticoleiteid == 5001).educturmapessoapropriedadeid);
                    Assert.Equal(7001, banco.DiagnosticoBovinoculturaCorteRepository.ObterTodos().Single(d => d.educturmadiagnosticobovinoculturacorteid == 5002).educturmapessoapropriedadeid);
                    Assert.Equal(7003, banco.DiagnosticoPadraoRepository.ObterTodos().Single(d => d.educturmadiagnosticoid == 5003).educturmapessoapropriedadeid);
                    // The only row here belongs to usuarioid 2, so this table stays empty.
                    Assert.Empty(banco.DiagnosticoMaisFlorestaPlantadaRepository.ObterTodos());
                    Assert.Empty(t.Phone.Errors);
                }
            }
        }

        [Fact]
        public void Push_atualizar_traz_a_agenda_sem_toque_quando_ha_usuario()
        {
            using (var t = new Telefone(servidorNoAr: false))
            {
                var servidor = Servidor(t);
                // No user stored yet: nothing is fetched.
                t.Phone.Push("atualizar", "x", "y");
                // A fixed wait, since the expected outcome is that nothing happens and there is
                // nothing to poll for.
                Thread.Sleep(1000);
                Assert.Empty(t.Banco.EventoRepository.ObterTodos());

                t.Entrar();
                servidor.DisposeAsync().AsTask().Wait();
                using (Servidor(t, EventoNovoEAlterado))
                {
                    // The push alone, with no tap, fetches the edited agenda in the background, so
                    // Esperar polls until the new event shows up.
                    t.Phone.Push("atualizar", "x", "y");

                    Assert.True(Esperar(() => t.Banco.EventoRepository.ObterTodos().Any(e => e.chave == "ETEAID9009")));
                    Assert.Equal("GALPÃO NOVO", t.Banco.EventoRepository.ObterTodos().Single(e => e.chave == "ETEAID9002").localrealizacao);
                    Assert.Empty(t.Phone.Errors);
                }
            }
        }

        [Fact]
        public void Push_backup_envia_a_copia_outro_tipo_notifica_e_o_token_novo_vai_no_login()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                // The login sends the messaging token, and the server records it on its first
                // device entry.
                Assert.Equal(Firebase.Iid.FirebaseInstanceId.Instance.Token, Estado(t)["dispositivos"][0]["tokenDeMensagem"].GetValue<string>());

                var tela = Console(() => t.Phone.Push("aviso", "Reunião", "Amanhã às 8h"));
                // A push of any other type shows a notification with its title and body.
                Assert.Contains("[notification 0] Reunião: Amanhã às 8h", tela);

                // A backup push shows no notification; a Backup.zip reaches the server's backups
                // folder in the background, hence the poll.
                Assert.DoesNotContain("[notification", Console(() => t.Phone.Push("backup", "x", "y")));
                var backups = Path.Combine(t.Home, "servidor", "backups");
                Assert.True(Esperar(() => Directory.Exists(backups) && Directory.GetFiles(backups, "Backup.zip", SearchOption.AllDirectories).Any()));
                Assert.Empty(t.Phone.Errors);
            }
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>
        /// Leaves the downloaded event as the visit screens do: started and finished, with its two
        /// check-ins and two photos (files on disk); optionally a WhatsApp number to send.
        /// </summary>
        private static int Finalizar(Telefone t, string chave, string whatsapp = null)
        {
            var banco = t.Banco;
            // First throws if the key is not in the downloaded agenda.
            var evento = banco.EventoRepository.ObterTodos().First(e => e.chave == chave);
            evento.isiniciado = true;
            evento.isfinalizado = true;
            if (whatsapp != null)
            {
                evento.whatsapp = whatsapp;
                evento.isatualizarwhatsapp = true;
            }
            banco.EventoRepository.Alterar(evento);
            // One Iniciado and one Finalizar check-in, both with the same fixed coordinates.
            foreach (var tipo in new[] { "Iniciado", "Finalizar" })
                banco.EventoRegistroRepository.Incluir(new EventoRegistro
                {
                    eventoid = evento.eventoid, tipo = evento.tipo, tiporegistro = tipo, latitude = "-20.46", longitude = "-54.62",
                    datahoraregistro = DateTime.Now, datagps = DateTime.Now, usuarioid = 1, logjson = "{}"
                });
            // Photos go in Documents under evfcod_chave and are named chave_evfcod_n.jpg.
            var pasta = Path.Combine(t.Home, "Documents", evento.evfcod + "_" + chave);
            Directory.CreateDirectory(pasta);
            for (var i = 1; i <= 2; i++)
            {
                var caminho = Path.Combine(pasta, $"{chave}_{evento.evfcod}_{i}.jpg");
                File.WriteAllBytes(caminho, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
                banco.EventoFotoRepository.Incluir(new EventoFoto { eventoid = evento.eventoid, caminhofoto = caminho });
            }
            // Returns the local eventoid, which callers use to read the row again after sync.
            return evento.eventoid;
        }

        /// <summary>A diagnostic as its screens leave it once finished: being edited, finished, not synced.</summary>
        private static void Pendente<T>(GARSAREL.Framework.XamarinSqLite.Repository.GenericRepository<T> repositorio, int propriedadeid) where T : new()
        {
            var diagnostico = new T();
            // Fields are set by name through reflection so one helper serves every diagnostic
            // model; a model without one of these properties makes it throw.
            foreach (var (campo, valor) in new (string, object)[] { ("usuarioid", 1), ("educturmapessoapropriedadeid", propriedadeid), ("iseditando", true), ("isiniciado", true), ("isfinalizado", true) })
            {
                var propriedade = typeof(T).GetProperty(campo);
                // ChangeType targets the underlying type so nullable properties accept the value:
                // 7001 for an int? property converts to int and is then stored.
                propriedade.SetValue(diagnostico, Convert.ChangeType(valor, Nullable.GetUnderlyingType(propriedade.PropertyType) ?? propriedade.PropertyType));
            }
            repositorio.Incluir(diagnostico);
        }

        private static SincronizarPageViewModel AbrirSincronizar(Telefone t)
        {
            // Opens Sincronizar from the side menu and returns the view model bound to the page
            // now shown.
            t.Phone.Menu();
            t.Phone.Tap("Sincronizar");
            return t.ViewModel<SincronizarPageViewModel>();
        }

        /// <summary>The server stand-in on the phone's address, from the seed data changed by <paramref name="alterar"/>; its storage is kept across restarts.</summary>
        private static WebApplication Servidor(Telefone t, Action<JsonObject> alterar = null)
        {
            // Comments and trailing commas in the seed file are accepted.
            var dados = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), null,
                new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).AsObject();
            alterar?.Invoke(dados);
            // The edited copy goes into the test folder, so the seed file next to the tests stays
            // unchanged.
            var arquivo = Path.Combine(t.Home, "data.json");
            File.WriteAllText(arquivo, dados.ToJsonString());
            return ServerHost.Start(t.Url.TrimEnd('/'), arquivo, Path.Combine(t.Home, "servidor"));
        }

        private static Action<JsonObject> SemEventos(params string[] chaves) => dados =>
        {
            // Only the first user's agenda is edited; ToList copies the matches before removing
            // them from the array being searched.
            var eventos = dados["usuarios"][0]["eventos"].AsArray();
            foreach (var e in eventos.Where(e => chaves.Contains((string)e["chave"])).ToList())
                eventos.Remove(e);
        };

        /// <summary>Adds ETEAID9009 (a copy of ETEAID9002) and moves ETEAID9002 to another place.</summary>
        private static void EventoNovoEAlterado(JsonObject dados)
        {
            var eventos = dados["usuarios"][0]["eventos"].AsArray();
            var alterado = eventos.Single(e => (string)e["chave"] == "ETEAID9002");
            // DeepClone is needed because a JsonNode can have only one parent, so the same node
            // cannot be added a second time.
            var novo = alterado.DeepClone().AsObject();
            novo["chave"] = "ETEAID9009";
            novo["evfcod"] = 240009;
            novo["cursodescricao"] = "ATEG NOVO EVENTO";
            eventos.Add(novo);
            // Changed after cloning, so the copy keeps the old place.
            alterado["localrealizacao"] = "GALPÃO NOVO";
        }

        /// <summary>
        /// The shape the server state uses for one diagnostic type: an array of {usuarioid, dado}
        /// rows.
        /// </summary>
        private static JsonArray Diagnostico(string campoId, int id, int propriedadeid, int usuarioid = 1) => new JsonArray(new JsonObject
        {
            ["usuarioid"] = usuarioid,
            ["dado"] = new JsonObject { [campoId] = id, ["educturmapessoapropriedadeid"] = propriedadeid }
        });

        /// <summary>
        /// Reads the server's saved state, which the asserts take as what the server received.
        /// </summary>
        private static JsonNode Estado(Telefone t) => JsonNode.Parse(File.ReadAllText(Path.Combine(t.Home, "servidor", "estado.json")));

        /// <summary>What the phone writes on its console (progress dialogs, notifications) while <paramref name="acao"/> runs.</summary>
        private static string Console(Action acao)
        {
            // Console.Out is restored in finally so a failing action does not leave output
            // captured.
            var antes = System.Console.Out;
            var saida = new StringWriter();
            System.Console.SetOut(saida);
            try { acao(); }
            finally { System.Console.SetOut(antes); }
            return saida.ToString();
        }

        private static bool Esperar(Func<bool> condicao)
        {
            // Polls every 100 ms for up to 20 s; false means the condition never held.
            for (var fim = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < fim; Thread.Sleep(100))
                if (condicao()) return true;
            return false;
        }
    }
}
