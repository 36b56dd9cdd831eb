/*
 * Phone-level tests of the agenda and of one event's visit. They cover refreshing the event list
 * from the server, starting and finishing the visit with a GPS position, taking, commenting and
 * deleting photos, cancelling a record with a reason and saving a WhatsApp number, plus direct
 * checks of the start-validation and cancel services. Each phone test builds its own Telefone,
 * logs in through Entrar or AbrirEvento, and answers prompts by filling t.Respostas before the tap
 * that raises them. The position comes from the process-wide GPS_POSITION variable, which some
 * tests set and Dispose clears after every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.StandIn;
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Service.RegistroDePonto;
using NorviMex.Core.Services.RegistroDePonto;
using NorviMex.ViewModels;
using NorviMex.Views;
using Xunit;

namespace NorviMex.Tests.App
{
    /// <summary>The agenda and an event's visit, on the phone as maria.</summary>
    public class AgendaTests : IDisposable
    {
        /// <summary>
        /// Latitude and longitude separated by a comma; the start record stores each half as text,
        /// as the visit test asserts.
        /// </summary>
        private const string Gps = "-20.4697,-54.6201";

        /// <summary>
        /// xUnit disposes each test's instance after it runs. Clearing the variable here means a
        /// later test that expects the GPS to be off does not see a position left over from an
        /// earlier test.
        /// </summary>
        public void Dispose() => Environment.SetEnvironmentVariable("GPS_POSITION", null);

        [Fact]
        public void Agenda_atualiza_do_servidor_e_abre_o_evento()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                t.Phone.Menu();
                t.Phone.Tap("Agenda");
                var agenda = t.ViewModel<EventosPageViewModel>();
                // Five events are stored right after login, before any refresh.
                Assert.Equal(5, agenda.Eventos.Count);
                // One event is removed only locally, so the refresh has something to restore.
                t.Banco.EventoRepository.Excluir(t.Banco.EventoRepository.ObterTodos().First(c => c.chave == "ETEAID9002").eventoid);

                t.Phone.Tap("refresh_branco.png");

                Assert.Contains("Sucesso!: Operação realizada com sucesso!", t.Alertas);
                // The view model taken before the refresh lists all five again, so the refresh
                // fills the same list.
                Assert.Equal(5, agenda.Eventos.Count);
                // This is text on the event's line in the agenda; it opens the event keyed
                // ETEAID9001.
                t.Phone.Tap("240001");
                Assert.IsType<EventoVisualizarPage>(t.Pagina);
                Assert.Equal("ETEAID9001", t.ViewModel<EventoVisualizarPageViewModel>().Evento.chave);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public async Task Agenda_sem_servidor_avisa_o_erro_e_mantem_a_lista()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                t.Phone.Menu();
                t.Phone.Tap("Agenda");
                // The server stops after the agenda is already shown, so only the refresh fails.
                await t.Servidor.StopAsync();

                t.Phone.Tap("refresh_branco.png");

                Assert.Equal("Erro!: Ocorreu um erro ao tentar realizar a operação desejada!", t.Alertas.Last());
                // The failed refresh leaves the five listed events in place.
                Assert.Equal(5, t.ViewModel<EventosPageViewModel>().Eventos.Count);
            }
        }

        [Fact]
        public void Inicia_e_finaliza_a_visita_com_a_localizacao()
        {
            using (var t = new Telefone())
            {
                var evento = AbrirEvento(t, "240001");
                // Set after the event is opened, yet the start still records it, so the position
                // is read when the button is tapped.
                Environment.SetEnvironmentVariable("GPS_POSITION", Gps);

                Registrar(t);

                var inicio = t.Banco.EventoRegistroRepository.ObterTodosAtivos(evento.eventoid).Single();
                Assert.Equal(("Iniciado", "-20.4697", "-54.6201"), (inicio.tiporegistro, inicio.latitude, inicio.longitude));
                Assert.True(t.Banco.EventoRepository.ObterUnico(evento.eventoid).isiniciado);
                // The button's image goes from map_iniciar to map_finalizar here, and to
                // map_finalizado once the visit ends.
                Assert.Equal("map_finalizar.png", t.ViewModel<EventoVisualizarPageViewModel>().BtnCheckinCheckoutImagem);

                // Two photos are the minimum the finish accepts.
                TirarFoto(t);
                TirarFoto(t);
                Registrar(t);

                Assert.Equal("Agendamento finalizado.: Não esqueça de sincronizar. Caso não tenha sinal de internet, faça a sincronização das fotos em outro momento.", t.Alertas.Last());
                // The active records come back in the order they were made: start, then finish.
                Assert.Equal(new[] { "Iniciado", "Finalizar" }, t.Banco.EventoRegistroRepository.ObterTodosAtivos(evento.eventoid).Select(c => c.tiporegistro));
                Assert.True(t.Banco.EventoRepository.ObterUnico(evento.eventoid).isfinalizado);
                Assert.Equal("map_finalizado.png", t.ViewModel<EventoVisualizarPageViewModel>().BtnCheckinCheckoutImagem);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Registro_de_ponto_recusa_gps_desligado_e_fim_com_menos_de_duas_fotos()
        {
            using (var t = new Telefone())
            {
                var evento = AbrirEvento(t, "240001");

                // No GPS_POSITION is set, so the start is refused and nothing is written.
                Registrar(t);

                Assert.Equal("Alerta: Seu GPS não está ativo, por favor ative o GPS para continuar.", t.Alertas.Last());
                Assert.Empty(t.Banco.EventoRegistroRepository.ObterTodos().ToList());
                Assert.Equal("map_iniciar.png", t.ViewModel<EventoVisualizarPageViewModel>().BtnCheckinCheckoutImagem);

                Environment.SetEnvironmentVariable("GPS_POSITION", Gps);
                Registrar(t);
                TirarFoto(t);
                // Only one photo was taken, so this finish is refused.
                Registrar(t);

                Assert.Equal("Erro: Registre no mínimo 2 (duas) fotos.", t.Alertas.Last());
                Assert.False(t.Banco.EventoRepository.ObterUnico(evento.eventoid).isfinalizado);
                // The refused finish adds no record; only the start stays active.
                Assert.Single(t.Banco.EventoRegistroRepository.ObterTodosAtivos(evento.eventoid));
            }
        }

        [Fact]
        public void Inicio_recusa_relogio_manual_prazo_vencido_e_curso_antecipado()
        {
            // The event's start date is today plus dias; the result is null when the start is
            // allowed, otherwise the error.
            MensagemErroEnum? Validar(string chave, int dias, string autoTime = "1")
            {
                var servico = new RegistrarPontoIniciarService(
                    new Evento { chave = chave, datainicio = DateTime.Today.AddDays(dias) }, new LogPontoDTO { AutoTime = autoTime });
                return servico.Validar() ? (MensagemErroEnum?)null : servico.MensagemErroEnum;
            }

            // An AutoTime of "0" is refused even on the start date itself.
            Assert.Equal(MensagemErroEnum.Relogio_configurado_como_manual, Validar("ETEAID1", 0, autoTime: "0"));
            // The key prefix selects the rule. ETEAID accepts two days late and refuses three,
            // ETEID refuses one day late and one day early, and ETDAID accepts three days ahead.
            Assert.Null(Validar("ETEAID1", -2));
            Assert.Equal(MensagemErroEnum.Agendamento_nao_pode_ser_iniciado_por_prazo_vencido, Validar("ETEAID1", -3));
            Assert.Equal(MensagemErroEnum.Agendamento_nao_pode_ser_iniciado_por_prazo_vencido, Validar("ETEID1", -1));
            Assert.Equal(MensagemErroEnum.Agendamento_de_curso_nao_permite_antecipar_a_data_de_inicio, Validar("ETEID1", 1));
            Assert.Null(Validar("ETDAID1", 3));
        }

        [Fact]
        public void Fotos_tira_comenta_exclui_e_tira_outra()
        {
            using (var t = new Telefone())
            {
                var evento = AbrirEvento(t, "240001");
                Environment.SetEnvironmentVariable("GPS_POSITION", Gps);
                Registrar(t);
                TirarFoto(t);
                TirarFoto(t);
                var fotos = t.Banco.EventoFotoRepository.ObterTodos().Where(c => c.eventoid == evento.eventoid).ToList();
                Assert.Equal(2, fotos.Count);
                // Each photo is a file on disk whose path is stored in caminhofoto.
                Assert.All(fotos, f => Assert.True(File.Exists(f.caminhofoto)));

                // Taps the first photo item whose text is empty, which opens the comment popup.
                t.Phone.Tap(Itens(t, "item").First(c => c.Text == "").Number);
                Assert.IsType<EventoVisualizar_ComentarFotoPopupPage>(t.Pagina);
                t.Phone.Type(Itens(t, "editor").Single().Number, "Curral reformado");
                t.Phone.Tap("Salvar");
                // The comment lands on the first stored photo.
                Assert.Equal("Curral reformado", t.Banco.EventoFotoRepository.ObterTodos().ToList()[0].comentariofoto);

                t.Phone.Tap("btn_excluir_foto");
                Assert.IsType<EventoVisualizar_ExcluirFotoPage>(t.Pagina);
                // The deletion asks for confirmation, so the answer is queued before tapping the
                // second photo.
                t.Respostas = new[] { "Sim" };
                t.Phone.Tap(Itens(t, "item")[1].Number);
                Assert.False(File.Exists(fotos[1].caminhofoto));
                // The second photo loses both its file and its row; only the first remains.
                Assert.Equal(new[] { fotos[0].eventofotoid }, t.Banco.EventoFotoRepository.ObterTodos().Select(c => c.eventofotoid));
                t.Phone.Tap("Voltar");

                // One photo remained, so the new one brings the count back to 2 in both the
                // database and the page's list.
                TirarFoto(t);
                Assert.Equal(2, t.Banco.EventoFotoRepository.QtdeFotos(evento.eventoid));
                Assert.Equal(2, t.ViewModel<EventoVisualizarPageViewModel>().ListaImagens.Count);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Fotos_so_com_a_visita_iniciada_e_a_primeira_pede_outra_confirmacao()
        {
            using (var t = new Telefone())
            {
                var evento = AbrirEvento(t, "240001");
                t.Phone.Tap("btn_tirar_foto");
                t.Phone.Tap("btn_excluir_foto");
                // Before the visit starts, both buttons only warn; the last two alerts appear in
                // the order the taps raised them.
                Assert.Equal(new[] { "Aviso: Não é permitido tirar foto enquanto o agendamento não for iniciado.", "Aviso: O evento ainda não foi iniciado." },
                    t.Alertas.Skip(t.Alertas.Count - 2));
                Assert.Equal(0, t.Banco.EventoFotoRepository.QtdeFotos(evento.eventoid));

                Environment.SetEnvironmentVariable("GPS_POSITION", Gps);
                Registrar(t);
                TirarFoto(t);
                t.Phone.Tap("btn_excluir_foto");
                // "Sim" answers the deletion prompt and "Não" the following question about it
                // being the first photo, so the photo stays.
                t.Respostas = new[] { "Sim", "Não" };
                t.Phone.Tap(Itens(t, "item")[0].Number);

                Assert.StartsWith("Alerta: Essa é a primeira foto", t.Alertas.Last());
                Assert.Equal(1, t.Banco.EventoFotoRepository.QtdeFotos(evento.eventoid));
            }
        }

        [Fact]
        public void Cancela_o_fim_com_motivo_e_finaliza_de_novo()
        {
            using (var t = new Telefone())
            {
                var evento = AbrirEvento(t, "240001");
                Environment.SetEnvironmentVariable("GPS_POSITION", Gps);
                IniciarFotografarEFinalizar(t);

                // The text of the finish record's line.
                t.Phone.Tap("Finalizar |");
                Assert.IsType<EventoVisualizar_CancelarRegistroPopupPage>(t.Pagina);
                // A 3-character reason is refused; the service test below refuses 4 characters and
                // accepts 5.
                t.Phone.Type("Motivo do Cancelamento", "abc");
                t.Phone.Tap("Enviar");
                Assert.Equal("Alerta: Preencha o motivo do cancelamento.", t.Alertas.Last());
                t.Phone.Type("Motivo do Cancelamento", "Finalizado antes da hora");
                t.Phone.Tap("Enviar");

                Assert.Equal("Alerta: Registro cancelado.", t.Alertas.Last());
                var fim = t.Banco.EventoRegistroRepository.ObterTodos().ToList().Single(c => c.tiporegistro == "Finalizar");
                // Cancelling keeps the record with its reason but marks it inactive.
                Assert.Equal((false, "Finalizado antes da hora"), (fim.IsRegistroAtivo, fim.motivocancelamento));
                Assert.False(t.Banco.EventoRepository.ObterUnico(evento.eventoid).isfinalizado);
                // The event is no longer finished and the button offers the finish again.
                Assert.Equal("map_finalizar.png", t.ViewModel<EventoVisualizarPageViewModel>().BtnCheckinCheckoutImagem);

                // A new finish succeeds with the photos already taken.
                Registrar(t);
                Assert.True(t.Banco.EventoRepository.ObterUnico(evento.eventoid).isfinalizado);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Toque_duplo_num_registro_abre_o_mesmo_que_o_toque()
        {
            using (var t = new Telefone())
            {
                AbrirEvento(t, "240001");
                Environment.SetEnvironmentVariable("GPS_POSITION", Gps);
                IniciarFotografarEFinalizar(t);

                t.Phone.Tap("Finalizar |");
                // Closes the popup so that the next tap opens it afresh.
                t.Phone.Tap("Cancelar");
                t.Phone.Tap(Itens(t, "tap").Single().Number);

                Assert.IsType<EventoVisualizar_CancelarRegistroPopupPage>(t.Pagina);
                // The "tap" element must open the same popup for the same finish record as tapping
                // its line did.
                Assert.Equal("Finalizar", ((EventoVisualizar_CancelarRegistroPopupViewModel)t.Pagina.BindingContext).EventoRegistro.tiporegistro);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Cancelamento_recusa_registro_cancelado_sincronizado_inicio_com_fotos_ou_apos_o_fim()
        {
            // Builds the service for an event and a record of the given type and activity. It asks
            // whether the cancel popup may open and returns the resulting situation.
            MensagemErroEnum Abrir(Evento e, string tipo, bool fotos = false, bool ativo = true)
            {
                var servico = new CancelarRegistroAbrirModalMotivoService(e, new EventoRegistro { tiporegistro = tipo, isregistroativo = ativo });
                servico.PermiteAbrir(fotos);
                return servico.Situacao;
            }
            var iniciado = new Evento { isiniciado = true };
            var finalizado = new Evento { isiniciado = true, isfinalizado = true };

            // An inactive record is reported as already cancelled.
            Assert.Equal(MensagemErroEnum.RegistroJaCancelado, Abrir(finalizado, "Finalizar", ativo: false));
            Assert.Equal(MensagemErroEnum.NaoIniciado, Abrir(new Evento(), "Iniciado"));
            // A synced event refuses the cancel even though it has started.
            Assert.Equal(MensagemErroEnum.JaSincronizado, Abrir(new Evento { isiniciado = true, issincronizado = true }, "Iniciado"));
            Assert.Equal(MensagemErroEnum.JaFinalizado, Abrir(finalizado, "Iniciado"));
            Assert.Equal(MensagemErroEnum.NãoPermitidoPorquePossuiFotos, Abrir(iniciado, "Iniciado", fotos: true));
            // A finish record cannot be cancelled while the event is not finished.
            Assert.Equal(MensagemErroEnum.NaoFinalizado, Abrir(iniciado, "Finalizar"));
            // A started, unsynced event whose start record has no photos may be cancelled.
            Assert.Equal(MensagemErroEnum.Sem_erro, Abrir(iniciado, "Iniciado"));

            // Every call uses the shared iniciado event, so the call that succeeds changes it for
            // the calls that follow.
            CancelarRegistroPontoService Cancelar(string motivo)
            {
                var servico = new CancelarRegistroPontoService(iniciado, new EventoRegistro { tiporegistro = "Iniciado", motivocancelamento = motivo });
                servico.Cancelar();
                return servico;
            }
            // A 4-character reason is refused and the event stays started.
            Assert.Equal((MensagemErroEnum.MotivoNaoPreenchido, true), (Cancelar("1234").Situacao, iniciado.isiniciado));
            var cancelado = Cancelar("12345");
            // A 5-character reason is accepted: the event is no longer started and the record is
            // inactive. This must come last, since the Abrir cases above and the check before rely
            // on iniciado being started.
            Assert.Equal((MensagemErroEnum.Sem_erro, false, false), (cancelado.Situacao, iniciado.isiniciado, cancelado.EventoRegistro.IsRegistroAtivo));
        }

        [Fact]
        public void Whatsapp_recusa_numero_curto_e_grava_o_completo()
        {
            using (var t = new Telefone())
            {
                var evento = AbrirEvento(t, "240001");
                t.Phone.Tap("Cadastrar Whatsapp");
                Assert.IsType<EventoVisualizar_CadastrarWhatsappPage>(t.Pagina);
                var campo = Itens(t, "entry").Single().Number;

                // Six digits are refused, and the event's update flag stays false.
                t.Phone.Type(campo, "679981");
                t.Phone.Tap("Enviar");
                Assert.Equal("Alerta: Número de Whatsapp inválido.", t.Alertas.Last());
                Assert.False(t.Banco.EventoRepository.ObterUnico(evento.eventoid).isatualizarwhatsapp);

                // Eleven digits are accepted and stored in formatted form with the area code in
                // parentheses.
                t.Phone.Type(campo, "67998123456");
                t.Phone.Tap("Enviar");

                Assert.Equal("Alerta: Whatsapp cadastrado com sucesso!", t.Alertas.Last());
                var gravado = t.Banco.EventoRepository.ObterUnico(evento.eventoid);
                Assert.Equal(("(67) 9 9812-3456", true), (gravado.whatsapp, gravado.isatualizarwhatsapp));
                Assert.IsType<EventoVisualizarPage>(t.Pagina);
            }
        }

        /// <summary>Logs in, opens the agenda and the event whose line holds <paramref name="codigo"/>.</summary>
        private static Evento AbrirEvento(Telefone t, string codigo)
        {
            t.Entrar();
            t.Phone.Menu();
            t.Phone.Tap("Agenda");
            t.Phone.Tap(codigo);
            // The event is read from the database by the id of the one the page shows.
            return t.Banco.EventoRepository.ObterUnico(t.ViewModel<EventoVisualizarPageViewModel>().Evento.eventoid);
        }

        /// <summary>The start/finish button, confirmed.</summary>
        private static void Registrar(Telefone t)
        {
            // The button asks for confirmation, so "Sim" is queued before the tap.
            t.Respostas = new[] { "Sim" };
            // The image name changes from map_iniciar to map_finalizar and map_finalizado, so the
            // prefix finds the button in any state. Single throws if there is none or more than
            // one.
            t.Phone.Tap(Itens(t, "image button").Single(c => c.Text.StartsWith("map_")).Number);
        }

        /// <summary>A photo (the file name holds the second: one second apart, each its own file).</summary>
        private static void TirarFoto(Telefone t)
        {
            Thread.Sleep(1000);
            t.Phone.Tap("btn_tirar_foto");
        }

        /// <summary>
        /// Starts the visit, takes the two photos the finish requires, then finishes it.
        /// </summary>
        private static void IniciarFotografarEFinalizar(Telefone t)
        {
            Registrar(t);
            TirarFoto(t);
            TirarFoto(t);
            Registrar(t);
        }

        /// <summary>
        /// The elements come in the phone's order, which the tests rely on when they index into the
        /// result.
        /// </summary>
        private static PhoneElement[] Itens(Telefone t, string tipo) => t.Phone.Elements.Where(c => c.Kind == tipo).ToArray();
    }
}
