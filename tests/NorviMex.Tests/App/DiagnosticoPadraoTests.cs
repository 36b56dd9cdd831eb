/*
 * Covers the standard diagnosis form and holds the helpers the cattle tests reuse. Escolher and
 * Digitar act on the control just after a label found by Find, AbrirPainel logs in and opens a
 * property's panel, and Situacao reads a section's fill status. The tests walk every programme and
 * section of each property for two users, then fill all six standard sections and sync them. A
 * last test posts a record straight to the server and checks that the panel's download replaces
 * the local copy only when confirmed, and keeps it when the server is down.
 */
using System;
using System.IO;
using System.Linq;
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Repository;
using NorviMex.Helpers;
using NorviMex.ViewModels;
using Xunit;

namespace NorviMex.Tests.App
{
    public class DiagnosticoPadraoTests
    {
        // The picker or entry right after the label that reads `rotulo`.
        internal static void Escolher(Telefone t, string rotulo, int k) => t.Phone.Pick(t.Phone.Find(rotulo) + 1, k);
        /// <summary>
        /// Uses the same +1 offset as Escolher, typing texto into the entry after the label.
        /// </summary>
        internal static void Digitar(Telefone t, string rotulo, string texto) => t.Phone.Type(t.Phone.Find(rotulo) + 1, texto);


        /// <summary>
        /// Logs in as maria by default, opens Diagnóstico e Acompanh., taps the property's name and
        /// returns the panel's view model.
        /// </summary>
        internal static Diagnostico02ProdutorPainelPageViewModel AbrirPainel(Telefone t, string propriedade, string login = "maria", string senha = "1234")
        {
            t.Entrar(login, senha);
            t.Phone.Menu();
            t.Phone.Tap("Diagnóstico e Acompanh.");
            t.Phone.Tap(propriedade);
            return t.ViewModel<Diagnostico02ProdutorPainelPageViewModel>();
        }

        /// <summary>
        /// StartsWith lets a test pass just the numbered prefix of a title; Single throws if no
        /// title or several titles match it.
        /// </summary>
        internal static SituacaoPreenchimentoDiagnosticoEnum Situacao(Diagnostico02ProdutorPainelPageViewModel painel, string titulo) =>
            painel.Areas.Single(a => a.titulo.StartsWith(titulo)).Situacao;

        /// <summary>
        /// Returns the local standard diagnosis row for a property id. Single fails unless exactly
        /// one such row exists.
        /// </summary>
        private static educturmadiagnostico Padrao(Telefone t, int propriedade) =>
            t.Banco.DiagnosticoPadraoRepository.ObterTodos().Single(d => d.educturmapessoapropriedadeid == propriedade);

        [Fact]
        public void Painel_abre_as_secoes_de_todo_programa_de_cada_propriedade()
        {
            // Both users must see five properties. Each login gets a fresh Telefone, so nothing
            // carries over between them.
            foreach (var (login, senha) in new[] { ("maria", "1234"), ("joao", "abcd") })
                using (var t = new Telefone())
                {
                    t.Entrar(login, senha);
                    t.Phone.Menu();
                    t.Phone.Tap("Diagnóstico e Acompanh.");
                    var propriedades = t.ViewModel<Diagnostico01ProdutorViewModel>().ListaPropriedades.ToList();
                    Assert.Equal(5, propriedades.Count);
                    foreach (var propriedade in propriedades)
                    {
                        t.NaTela(() => t.ViewModel<Diagnostico01ProdutorViewModel>().VisualizarEventoCommand.Execute(propriedade));
                        var painel = t.ViewModel<Diagnostico02ProdutorPainelPageViewModel>();
                        Assert.Equal("DIAGNÓSTICO PADRÃO", painel.Programas[0].Descricao);
                        // ACOMPANHAMENTO programmes are skipped, and every other programme must
                        // show at least one area. ToList copies the lists first, so the loops
                        // don't enumerate the view model's collections while commands and
                        // navigation run.
                        foreach (var programa in painel.Programas.Where(p => !p.Descricao.StartsWith("ACOMPANHAMENTO")).ToList())
                        {
                            t.NaTela(() => painel.BtnVisualizarTopicosCommand.Execute(programa));
                            Assert.NotEmpty(painel.Areas);
                            foreach (var area in painel.Areas.ToList())
                            {
                                t.NaTela(() => painel.VisualizarCommand.Execute(area));
                                // Each area names the page type it should open. After Back, the
                                // panel page must be bound to the same view model instance with
                                // the same programme still selected.
                                Assert.Equal(area.Page, t.Pagina.GetType().Name);
                                Assert.NotNull(t.Pagina.BindingContext);
                                t.Phone.Back();
                                Assert.Same(painel, t.Pagina.BindingContext);
                                Assert.Equal(programa.Descricao, painel.ProgramaSelected.Descricao);
                            }
                        }
                        // Back leaves the panel for the property list before the next property is
                        // opened.
                        t.Phone.Back();
                    }
                    Assert.Empty(t.Phone.Errors);
                }
        }

        [Fact]
        public void Preencher_as_seis_secoes_colore_o_painel_grava_o_digitado_e_sincronizar_envia()
        {
            using (var t = new Telefone())
            {
                var painel = AbrirPainel(t, "SÍTIO BOA VISTA");
                // A property not yet filled in starts with every section Pendente.
                Assert.All(painel.Areas, a => Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Pendente, a.Situacao));

                t.Phone.Tap("1. Formulário Padrão");
                Escolher(t, "Origem do produtor", 2);
                Escolher(t, "Conhecimento em informática", 2);
                Digitar(t, "Distância da propriedade", "12");
                Escolher(t, "Acessibilidade", 1);
                t.Phone.Back();

                t.Phone.Tap("2. Estrutura Familiar");
                Escolher(t, "2.1. Residência", 2);                 // CIDADE: the visit frequency is required, left empty
                Digitar(t, "2.2. Há quanto tempo", "15");
                Escolher(t, "Qual a origem da propriedade", 1);
                t.Phone.Back();

                t.Phone.Tap("3. Caracterização");
                Digitar(t, "Valor absoluto", "48");
                t.Phone.Tap(t.Phone.Find("Solar") + 1);
                Escolher(t, "3.3. A propriedade", 1);             // NÃO POSSUI
                Escolher(t, "3.4. Possuí acesso", 1);
                t.Phone.Back();

                t.Phone.Tap("3.5. Atividades");
                foreach (var rotulo in new[] { "Corte", "Suínos", "Ovinos", "Bubalinos", "Leite", "Floresta", "Grãos", "Fruticultura", "Piscicultura", "Apicultura", "Cana de Açucar", "Avicultura", "Olericultura" })
                    Escolher(t, rotulo, rotulo == "Corte" ? 2 : 1);
                t.Phone.Back();

                t.Phone.Tap("4. Economia");
                Escolher(t, "4.1. Possui mão de obra contratada", 2);
                Escolher(t, "4.2. Mão de obra familiar", 2);
                Escolher(t, "Os funcionários", 2);
                Escolher(t, "4.3. Já recebeu", 1);
                Escolher(t, "4.3.1. Qual tipo", 2);
                Escolher(t, "4.4. É integrado", 2);
                Escolher(t, "4.5. A principal", 1);
                t.Phone.Back();

                t.Phone.Tap("5. Ambiental");
                Escolher(t, "5.1. Possui CAR", 2);
                Digitar(t, "Se sim, qual número", "MS-5002704");
                Escolher(t, "5.3. Possui cadastro", 1);
                t.Phone.Back();

                // Only section 2 is partial, because the visit frequency that CIDADE requires is
                // still empty.
                Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Parcial, Situacao(painel, "2. Estrutura"));
                Assert.All(painel.Areas.Where(a => !a.titulo.StartsWith("2.")), a => Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Completo, a.Situacao));
                var d = Padrao(t, 7001);
                Assert.True(d.isiniciado && d.iseditando && !d.isfinalizado);
                Assert.Equal((2, "BÁSICO", "12", "BOM O ANO TODO"), (d.origemprodutor, d.conhecimentoinformatica, d.distanciamunicipio, d.rotaacesso));
                Assert.Equal((2, "15", "HERDOU", 48, true), (d.residenciadoprodutor, d.tempoexecutaatividaderural, d.origempropriedade, d.tamanhopropriedadeabsoluto, d.energiasolar));
                Assert.Equal(("PRINCIPAL", "NÃO CONSTA", "N", "S", "GARSAREL"), (d.atividadecorte, d.atividadeolericultura, d.maodeobracontratada, d.tipiodeassistenciatecnica, d.assistenciatecnicaqual));
                Assert.Equal(("S", "MS-5002704", "S"), (d.possuicar, d.numerocar, d.cadastroestadualusuariorecursoshidricos));

                // Opening a section again keeps its answers.
                t.Phone.Tap("5. Ambiental");
                // Merely opening and closing a section must not clear stored answers: cadastro
                // stays "S", and the untouched phone signal and internet fields read "N".
                t.Phone.Back();
                Assert.Equal("S", Padrao(t, 7001).cadastroestadualusuariorecursoshidricos);
                t.Phone.Tap("3. Caracterização");
                t.Phone.Back();
                Assert.Equal(("N", "N"), (Padrao(t, 7001).sinaldetelefoniamovel, Padrao(t, 7001).acessointernet));

                t.Phone.Tap("2. Estrutura Familiar");
                // Filling the frequency completes section 2, so every section is Completo and the
                // record is finalized.
                Digitar(t, "Com qual frequência", "4");
                t.Phone.Back();
                Assert.All(painel.Areas, a => Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Completo, a.Situacao));
                Assert.True(Padrao(t, 7001).isfinalizado);

                t.Phone.Menu();
                t.Phone.Tap("Sincronizar");
                // The menu opens the Sincronizar screen, and its sincronizar button starts the
                // sync.
                t.Phone.Tap("sincronizar");
                Assert.Contains("Aviso: Sincronização terminada.", t.Alertas);
                // estado.json is searched as raw text, so these asserts depend on the server
                // writing a space after each colon.
                var servidor = File.ReadAllText(Path.Combine(t.Home, "servidor", "estado.json"));
                Assert.Contains("\"numerocar\": \"MS-5002704\"", servidor);
                Assert.Contains("\"frequenciavisitapropriedade\": 4", servidor);
                // The sync leaves a nonzero educturmadiagnosticoid on the local row.
                Assert.NotEqual(0, Padrao(t, 7001).educturmadiagnosticoid);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task Baixar_do_painel_substitui_a_copia_local_pela_do_servidor_e_sem_conexao_avisa()
        {
            using (var t = new Telefone())
            {
                var painel = AbrirPainel(t, "FAZENDA SANTA LUZIA");
                // A record is posted straight to the server with the REST wrapper, the logged-in
                // JWT and operation "I". The server then differs from the local copy before any
                // download.
                var salvo = new educturmadiagnostico { educturmapessoapropriedadeid = 7002, datadiagnostico = DateTime.Today, origemprodutor = 1, conhecimentoinformatica = "AVANÇADO", distanciamunicipio = "30", rotaacesso = "RUIM O ANO TODO" };
                Assert.True((await new RepositoryRestfulWrapper(t.Url, Pessoa.JwtToken).DiagnosticoPadraoService
                    .Post(new BraviTro.ModelData.DTO.EducTurma.EducTurmaDiagnosticoPadraoEnvioDTO { operacao = "I", educturmadiagnostico = salvo })).IsSucesso);

                t.Respostas = new[] { "Não" };
                t.Phone.Tap("refresh_branco.png");
                // Declining the download leaves the local row untouched, with distanciamunicipio
                // still null.
                Assert.Null(Padrao(t, 7002).distanciamunicipio);

                t.Respostas = new[] { "Sim" };
                t.Phone.Tap("refresh_branco.png");
                var d = Padrao(t, 7002);
                // The server's values now sit in the local row. The posted record fills only
                // section 1's fields, so section 1 is Completo and section 2 Pendente.
                Assert.Equal(("AVANÇADO", "30", 1), (d.conhecimentoinformatica, d.distanciamunicipio, d.usuarioid));
                Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Completo, Situacao(painel, "1. Formulário"));
                Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Pendente, Situacao(painel, "2. Estrutura"));

                // With the server stopped, a confirmed download must warn about the connection and
                // keep the local values.
                await t.Servidor.StopAsync();
                t.Respostas = new[] { "Sim" };
                t.Phone.Tap("refresh_branco.png");
                Assert.Contains(t.Alertas, a => a.Contains("Verifique sua conexão"));
                Assert.Equal("30", Padrao(t, 7002).distanciamunicipio);
                Assert.Empty(t.Phone.Errors);
            }
        }
    }
}
