/*
 * Drives the beef and dairy cattle diagnosis forms of one property by taps and typing. It then
 * checks what the local repositories hold, the fill status of each section on the panel, the
 * server's copy after a sync, and that a download replaces local edits with the server's data.
 * Escolher, Digitar, AbrirPainel and Situacao come from DiagnosticoPadraoTests through using
 * static. AbrirPrograma logs in, while Sincronizar and Baixar reuse that session, so they must run
 * after it on the same Telefone.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using NorviMex.Core.Models.Enums;
using NorviMex.ViewModels;
using Xunit;
using static NorviMex.Tests.App.DiagnosticoPadraoTests;

namespace NorviMex.Tests.App
{
    public class DiagnosticoBovinoculturaTests
    {
        /// <summary>
        /// Logs in through AbrirPainel, then runs the panel's topics command for the programme with
        /// that description. Single throws unless exactly one programme has that name.
        /// </summary>
        private static Diagnostico02ProdutorPainelPageViewModel AbrirPrograma(Telefone t, string propriedade, string programa)
        {
            var painel = AbrirPainel(t, propriedade);
            t.NaTela(() => painel.BtnVisualizarTopicosCommand.Execute(painel.Programas.Single(p => p.Descricao == programa)));
            return painel;
        }

        // Sincronizar as the user runs it; then the server's copy of the resource for the property.
        private static JsonObject Sincronizar(Telefone t, string recurso, int propriedade)
        {
            t.Phone.Menu();
            t.Phone.Tap("Sincronizar");
            t.Phone.Tap("sincronizar");
            // The sync has to end with this notice before the server's file is read.
            Assert.Contains("Aviso: Sincronização terminada.", t.Alertas);
            // The server keeps its state in servidor/estado.json. Each entry under
            // diagnosticos[recurso] wraps its record in "dado", and Single asserts exactly one
            // record for the property id.
            var estado = JsonNode.Parse(File.ReadAllText(Path.Combine(t.Home, "servidor", "estado.json")));
            return estado["diagnosticos"][recurso].AsArray().Select(d => d["dado"].AsObject()).Single(d => (int)d["educturmapessoapropriedadeid"] == propriedade);
        }

        // Back on the property's panel, on the programme, and its download confirmed.
        private static void Baixar(Telefone t, string propriedade, string programa)
        {
            // Reopens the panel without logging in again, since the session from AbrirPrograma is
            // still open. "Sim" confirms the prompt raised by refresh_branco.png, and the assert
            // rejects a connection warning.
            var painel = AbrirProgramaDeNovo(t, propriedade, programa);
            t.Respostas = new[] { "Sim" };
            t.Phone.Tap("refresh_branco.png");
            Assert.DoesNotContain(t.Alertas, a => a.Contains("Verifique sua conexão"));
        }

        /// <summary>
        /// Same as AbrirPrograma without Entrar: menu, diagnosis list, property, then the
        /// programme's topics.
        /// </summary>
        private static Diagnostico02ProdutorPainelPageViewModel AbrirProgramaDeNovo(Telefone t, string propriedade, string programa)
        {
            t.Phone.Menu();
            t.Phone.Tap("Diagnóstico e Acompanh.");
            t.Phone.Tap(propriedade);
            var painel = t.ViewModel<Diagnostico02ProdutorPainelPageViewModel>();
            t.NaTela(() => painel.BtnVisualizarTopicosCommand.Execute(painel.Programas.Single(p => p.Descricao == programa)));
            return painel;
        }

        [Fact]
        public void Corte_secoes_e_listas_gravam_o_digitado_cancelar_volta_sem_gravar_sincronizar_envia_e_baixar_traz_de_volta()
        {
            // Console.Error is captured for the whole test because its text is searched for a
            // failed GoBackAsync at the end. It is restored in finally, and the check runs only
            // after the Telefone is disposed.
            var navegacao = new StringWriter();
            var erroAntes = Console.Error;
            Console.SetError(navegacao);
            try
            {
                using (var t = new Telefone())
                {
                    var painel = AbrirPrograma(t, "SÍTIO BOA VISTA", "BOVINOCULTURA DE CORTE");

                    t.Phone.Tap("1. Atividades");
                    Escolher(t, "Selecione as Atividades", 1);
                    Escolher(t, "Sistema de Produção", 2);
                    Escolher(t, "Participa de Algum Programa", 14);
                    Digitar(t, "Qual programa?", "PROGRAMA X");
                    t.Phone.Back();

                    t.Phone.Tap("2. Práticas");
                    // The control just after the label (index + 1) is tapped, which leaves
                    // fazanalisesolo true. The interval entry is filled next.
                    t.Phone.Tap(t.Phone.Find("Faz análise do solo") + 1);
                    Digitar(t, "De quanto em quanto tempo", "2 anos");
                    foreach (var r in new[] { "Realiza adubação orgânica", "Realiza adubação química", "Utiliza defensivos agrícolas" })
                    {
                        t.Phone.Tap(t.Phone.Find(r) + 1);      // checked, then unchecked: "no"
                        t.Phone.Tap(t.Phone.Find(r) + 1);
                    }
                    t.Phone.Back();

                    t.Phone.Tap("3. Alimentação");
                    Escolher(t, "Possui alimentação volumosa", 1);
                    Digitar(t, "Cana-de-açucar", "5");
                    t.Phone.Back();

                    t.Phone.Tap("4. Manejo Nutricional");
                    foreach (var r in new[] { "sal branco", "sal mineral", "baixo consumo", "alto consumo", "uso concentrado" })
                        Escolher(t, r, 1);
                    t.Phone.Back();

                    t.Phone.Tap("5. Cuidados");
                    t.Phone.Tap(t.Phone.Find("Aftosa") + 1);
                    t.Phone.Back();
                    t.Phone.Tap("6. Manejo Reprodutivo");
                    Escolher(t, "Manejo Reprodutivo", 2);
                    t.Phone.Back();

                    t.Phone.Tap("7. Informação do Rebanho");
                    Escolher(t, "DESMAMA", 2);
                    Escolher(t, "RECRIA", 2);
                    Escolher(t, "ENGORDA", 1);                  // SIM, without its weights
                    Digitar(t, "Peso de entrada macho", "300");
                    t.Phone.Tap("M 13 - 24");
                    t.Phone.Type(4, "40");                      // July head count, deaths, sales
                    t.Phone.Type(12, "2");
                    t.Phone.Type(20, "5");
                    // Salvar stores 40 head, 2 deaths and 5 sales for category M 13 - 24. The
                    // second opening types 99 and then cancels, so the stored 40 must survive, as
                    // checked below.
                    t.Phone.Tap("Salvar");
                    t.Phone.Tap("M 13 - 24");
                    t.Phone.Type(4, "99");
                    t.Phone.Tap("Cancelar");
                    t.Phone.Back();

                    t.Phone.Tap("8. Informação Econômicas");
                    Digitar(t, "renda bruta", "120000");
                    Digitar(t, "desembolso", "80000");
                    t.Phone.Back();

                    // Each list section runs the same sequence: add and save, add and cancel, edit
                    // and cancel, reopen to see the saved text, then edit to item + " 2" and save.
                    // Only that last text should reach the repository.
                    foreach (var (secao, item) in new[] { ("9. Caracterização", "INVERNADA 1"), ("10. Benfeitorias", "CURRAL"), ("11. Máquinas", "TRATOR") })
                    {
                        t.Phone.Tap(secao);
                        t.Phone.Tap("Adicionar");
                        t.Phone.Type(3, item);
                        t.Phone.Tap("Salvar");
                        t.Phone.Tap("Adicionar");
                        t.Phone.Type(3, "NÃO GRAVAR");
                        t.Phone.Tap("Cancelar");
                        t.Phone.Tap(item);                      // edit, then cancel: opened again, it shows what is stored
                        t.Phone.Type(3, item + " EDITADO");
                        t.Phone.Tap("Cancelar");
                        t.Phone.Tap(item);
                        // The entry at index 3 must show the stored item, not the cancelled edit.
                        Assert.Contains("[entry] : " + item + "\n", t.Tela);
                        t.Phone.Type(3, item + " 2");
                        t.Phone.Tap("Salvar");
                        t.Phone.Back();
                    }

                    t.Phone.Tap("12. Sucessão");
                    Escolher(t, "Em sua opnião", 1);
                    t.Phone.Back();
                    t.Phone.Tap("13. Sonho");
                    Digitar(t, "Quais os sonhos", "AUMENTAR O REBANHO");
                    t.Phone.Back();

                    // Section 7 stays partial because ENGORDA is SIM with only the male entry
                    // weight filled, while every other section is complete.
                    Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Parcial, Situacao(painel, "7. Informação do Rebanho"));
                    Assert.All(painel.Areas.Where(a => !a.titulo.StartsWith("7.")), a => Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Completo, a.Situacao));
                    var b = t.Banco;
                    // The record for property id 7001, the one opened above, is not yet finalized
                    // while section 7 is partial.
                    var d = b.DiagnosticoBovinoculturaCorteRepository.ObterTodos().Single(x => x.educturmapessoapropriedadeid == 7001);
                    Assert.False(d.isfinalizado);
                    // Checking then unchecking left utilizaaduboquimico false, and the soil
                    // analysis tap left fazanalisesolo true with its interval text.
                    Assert.Equal(("CICLO COMPLETO", "PROGRAMA X", true, "2 anos", false), (d.atividades, d.participaoutroprogramaqual, d.fazanalisesolo, d.fezanalisesolotempo, d.utilizaaduboquimico));
                    Assert.Equal((5, "ANO TODO", true, "SIM", 300), (d.alimentacaocanaacucardias, d.concentrado, d.vacinaaftosa, d.engorda, d.pesoabatemachoentrada));
                    Assert.Equal((120000, 80000, "AUMENTAR O REBANHO"), (d.rendabruda12, d.desenbolso12, d.sonhodoprodutor));
                    var categoria = b.DiagnosticoBovinoculturaCorteCategoriaRepository.ObterTodos().Single(c => c.diagnosticocorteid == d.diagnosticocorteid && c.categoria == "M 13 - 24");
                    // The expected junhoqtde of 33 equals 40 head minus 2 deaths minus 5 sales,
                    // and the cancelled 99 did not overwrite julhoqtde.
                    Assert.Equal((40, 2, 5, 33), (categoria.julhoqtde, categoria.morte, categoria.venda, categoria.junhoqtde));
                    Assert.Equal("INVERNADA 1 2", b.DiagnosticoBovinoculturaCortePastagemRepository.ObterTodos().Single().invernada);
                    // The sorted tipo plus item strings show one benfeitoria row and one
                    // maquinaequipamento row, each with its " 2" edit.
                    Assert.Equal(new[] { "benfeitoria CURRAL 2", "maquinaequipamento TRATOR 2" },
                        b.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository.ObterTodos().ToList().Select(x => x.tipo + " " + x.item).OrderBy(x => x));

                    t.Phone.Tap("7. Informação do Rebanho");
                    Escolher(t, "ENGORDA", 2);
                    t.Phone.Back();
                    // Once ENGORDA is switched to option 2, section 7 and so every section reports
                    // Completo.
                    Assert.All(painel.Areas, a => Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Completo, a.Situacao));

                    // The server copy must carry the child lists nested under the diagnosis: the
                    // pastagem, both benfeitoria/máquina rows, and the categories including
                    // junhoqtde 33.
                    var servidor = Sincronizar(t, "DiagnosticoBovinoculturaCorte", 7001);
                    Assert.Equal("AUMENTAR O REBANHO", (string)servidor["sonhodoprodutor"]);
                    Assert.Equal("INVERNADA 1 2", (string)servidor["educturmadiagnosticobovinoculturacortepastagem"][0]["invernada"]);
                    Assert.Equal(2, servidor["educturmadiagnosticobovinoculturacortebenfeitoriamaquina"].AsArray().Count);
                    Assert.Contains(servidor["educturmadiagnosticobovinoculturacortecategoria"].AsArray(), c => (int?)c["junhoqtde"] == 33);

                    // After the sync the local data is changed on purpose: the dream text is
                    // altered and the pastagem row deleted. This way the download below visibly
                    // restores both from the server.
                    d = b.DiagnosticoBovinoculturaCorteRepository.ObterTodos().Single(x => x.educturmapessoapropriedadeid == 7001);
                    d.sonhodoprodutor = "OUTRO";
                    b.DiagnosticoBovinoculturaCorteRepository.Alterar(d);
                    b.DiagnosticoBovinoculturaCortePastagemRepository.Excluir(b.DiagnosticoBovinoculturaCortePastagemRepository.ObterTodos().Single().diagnosticobovinoculturacortepastagemid);
                    Baixar(t, "SÍTIO BOA VISTA", "BOVINOCULTURA DE CORTE");
                    Assert.Equal("AUMENTAR O REBANHO", b.DiagnosticoBovinoculturaCorteRepository.ObterTodos().Single(x => x.educturmapessoapropriedadeid == 7001).sonhodoprodutor);
                    Assert.Equal("INVERNADA 1 2", b.DiagnosticoBovinoculturaCortePastagemRepository.ObterTodos().Single().invernada);
                    // No phone errors may have been recorded during any of the navigation above.
                    Assert.Empty(t.Phone.Errors);
                }
            }
            finally
            {
                Console.SetError(erroAntes);
            }
            // Cancelling a form goes back the way saving does (the lists' arrival doesn't fail).
            Assert.DoesNotContain("GoBackAsync failed", navegacao.ToString());
        }

        [Fact]
        public void Leite_sete_secoes_gravam_o_digitado_a_incompleta_fica_parcial_sincronizar_envia_e_baixar_traz_de_volta()
        {
            using (var t = new Telefone())
            {
                // Opens the dairy programme of FAZENDA SANTA LUZIA. Its record is looked up below
                // by property id 7002.
                var painel = AbrirPrograma(t, "FAZENDA SANTA LUZIA", "BOVINOCULTURA DE LEITE");

                t.Phone.Tap("1. Informações");
                // Pick takes a control index and an option index; in this section the pickers sit
                // at the odd indexes 3 to 21, and each gets option 2.
                foreach (var n in new[] { 3, 5, 7, 9, 11, 13, 15, 17, 19, 21 }) t.Phone.Pick(n, 2);
                t.Phone.Back();
                t.Phone.Tap("2. Conhecimento");
                // Nine pickers take option 3, and the last one, at index 21, takes option 7.
                foreach (var n in new[] { 3, 5, 7, 9, 11, 13, 15, 17, 19 }) t.Phone.Pick(n, 3);
                t.Phone.Pick(21, 7);
                t.Phone.Back();
                t.Phone.Tap("3. Alimentação");
                foreach (var n in new[] { 2, 4, 6, 17, 19 }) t.Phone.Pick(n, 1);
                // Tapping the control after the label ticks "Silagem de milho/sorgo".
                t.Phone.Tap(t.Phone.Find("Silagem de milho/sorgo") + 1);
                t.Phone.Back();
                t.Phone.Tap("4. Sanidade");
                t.Phone.Tap(t.Phone.Find("Brucelose") + 1);
                t.Phone.Back();
                t.Phone.Tap("5. Manejo do Rebanho");
                Escolher(t, "5.1  Número de ordenhas", 2);
                t.Phone.Back();
                t.Phone.Tap("6. Manejo Reprodutivo");
                // The control at index 13 is a numeric entry; its 10 is read back as c6_3_1_1,
                // decimal 10.
                t.Phone.Type(13, "10");
                Escolher(t, "6.3 Critério", 2);
                Escolher(t, "6.4 Idade média", 2);
                Escolher(t, "6.5 O bezerro macho", 3);
                t.Phone.Back();
                t.Phone.Tap("7. Qualidade");
                Escolher(t, "7.2 Existe água tratada", 1);
                Escolher(t, "7.3 Usa caneca", 2);
                Escolher(t, "7.4 O leite é enviado", 1);       // 7.5 left empty
                t.Phone.Back();

                // Leaving 7.5 empty keeps section 7 partial while the other sections are complete.
                // The record is started and in editing but not finalized.
                Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Parcial, Situacao(painel, "7. Qualidade"));
                Assert.All(painel.Areas.Where(a => !a.titulo.StartsWith("7.")), a => Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Completo, a.Situacao));
                var d = t.Banco.DiagnosticoLeiteRepository.ObterTodos().Single(x => x.educturmapessoapropriedadeid == 7002);
                Assert.True(d.isiniciado && d.iseditando && !d.isfinalizado);
                Assert.Equal(("50 A 100 L/DIA", "0", "50 A 150 KM"), (d.producaomediaultimoanoaguas, d.comercializalaticinio, d.distancianciapropriedadelaticinio));
                Assert.Equal((2, 7, true, true, 2), (d.c5_9, d.c4_4_1, d.c6_1_4_4_1, d.c6_2_1_2, d.c6_4_1_1));
                // c8_5_1 is still null here; it reads 1 on the server once 7.5 is answered below.
                Assert.Equal(((decimal?)10, "18 A 22 MESES", (int?)1, (int?)0, (int?)null), (d.c6_3_1_1, d.idedamedianovilhasprimeiroparto, d.c8_2_1, d.c8_3_1, d.c8_5_1));

                t.Phone.Tap("7. Qualidade");
                Escolher(t, "7.5 A coleta", 1);
                t.Phone.Back();
                // Answering 7.5 completes the last section, and the record is then marked
                // finalized.
                Assert.True(t.Banco.DiagnosticoLeiteRepository.ObterTodos().Single(x => x.educturmapessoapropriedadeid == 7002).isfinalizado);

                var servidor = Sincronizar(t, "DiagnosticoLeite", 7002);
                Assert.Equal(1, (int)servidor["c8_5_1"]);
                Assert.Equal("50 A 100 L/DIA", (string)servidor["producaomediaultimoanoaguas"]);

                // c5_9 is set to 0 locally after the sync, and the download must bring back the
                // server's 2.
                d = t.Banco.DiagnosticoLeiteRepository.ObterTodos().Single(x => x.educturmapessoapropriedadeid == 7002);
                d.c5_9 = 0;
                t.Banco.DiagnosticoLeiteRepository.Alterar(d);
                Baixar(t, "FAZENDA SANTA LUZIA", "BOVINOCULTURA DE LEITE");
                Assert.Equal(2, t.Banco.DiagnosticoLeiteRepository.ObterTodos().Single(x => x.educturmapessoapropriedadeid == 7002).c5_9);
                Assert.Empty(t.Phone.Errors);
            }
        }
    }
}
