/*
 * Phone-level tests of one property's monthly cattle follow-up. They download the property's
 * months, edit a month's header and its category movements on screen, then check the header lines
 * shown, the local rows and, after syncing, the server's state file. Baixar is the common start:
 * it runs after Entrar and leaves the phone on the property's panel, where tapping a month's title
 * opens that month. Produto reads back one category row of one month through the header and
 * product repositories. It keys the row by anomes (year × 100 + month) and property.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using NorviMex.ViewModels;
using Xamarin.Forms;
using Xunit;
using static NorviMex.Tests.App.DiagnosticoPadraoTests;

namespace NorviMex.Tests.App
{
    /// <summary>
    /// Acompanhamento Bovinocultura de Corte of maria's SÍTIO BOA VISTA (7001): the server holds 09, 10 and
    /// 11/2026, each with the eight categories (F 0 a 12 M: 20 head, F 13 a 24 M: 15, F > 36 M: 40, M 0 a 12 M: 18).
    /// </summary>
    public class AcompanhamentoTests
    {
        // Panel of the property, the follow-up programme, its months downloaded (the refresh, confirmed).
        private static Diagnostico02ProdutorPainelPageViewModel Baixar(Telefone t)
        {
            t.Phone.Menu();
            t.Phone.Tap("Diagnóstico e Acompanh.");
            t.Phone.Tap("SÍTIO BOA VISTA");
            t.Phone.Tap("ACOMPANHAMENTO");
            // Set before the tap so that the confirmation the refresh raises finds its answer. The
            // next assert then fails the test if the download reported no connection.
            t.Respostas = new[] { "Sim" };
            t.Phone.Tap("refresh_branco.png");
            Assert.DoesNotContain(t.Alertas, a => a.Contains("Verifique sua conexão"));
            // The caller reads the downloaded months from this view model's Areas.
            return t.ViewModel<Diagnostico02ProdutorPainelPageViewModel>();
        }

        // On a month's header: opens the category, types the fields after their labels, saves.
        private static void Movimentar(Telefone t, string categoria, params (string Rotulo, string Valor)[] campos)
        {
            t.Phone.Tap(categoria);
            foreach (var (rotulo, valor) in campos)
                Digitar(t, rotulo, valor);
            t.Phone.Tap("Salvar");
        }

        /// <summary>
        /// Both lookups use Single, so the month must have exactly one header for the property and
        /// exactly one row for the category; none or duplicates throw. The default 7001 is the
        /// property Baixar opens.
        /// </summary>
        private static educateracompanhamentomaisinovacaoproduto Produto(Telefone t, int anomes, int categoria, int propriedade = 7001)
        {
            var b = t.Banco;
            var mes = b.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodos().ToList().Single(a => a.anomes == anomes && a.educturmapessoapropriedadeid == propriedade);
            return b.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodos().ToList().Single(p => p.acompbovcorteid == mes.acompbovcorteid && p.educdominioidcategoria == categoria);
        }

        [Fact]
        public void Mes_cabecalho_e_categoria_gravam_o_rebanho_o_mes_seguinte_abre_com_o_saldo_sincronizar_envia_e_baixar_traz_de_volta()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                var painel = Baixar(t);
                // The panel lists the months newest first.
                Assert.Equal(new[] { "11/2026", "10/2026", "09/2026" }, painel.Areas.Select(a => a.titulo));

                t.Phone.Tap("09/2026");
                // This choice and the two typed values are what the September header row must hold
                // below (isfazgestao, areaprodutiva, coemensal).
                Escolher(t, "Gestão", 1);
                Digitar(t, "Área Produtiva", "80");
                Digitar(t, "COE Mensal (R$)", "3500");
                t.Phone.Tap("F 0 a 12 M");
                foreach (var (rotulo, valor) in new[] { ("Nascimentos", "5"), ("Mortes", "1"), ("Quantidade comprada", "3"), ("Peso médio da compra", "200"),
                    ("Valor médio (R$/cabeça)", "1500"), ("Quantidade vendida", "2"), ("Peso individual (kg)", "400"), ("Rendimento de carcaça (%)", "50"),
                    ("Valor unitário", "300"), ("Movimento de saída", "4"), ("Peso médio de saída", "180") })
                    Digitar(t, rotulo, valor);
                t.NaTela(() => t.Pagina.FindByName<Entry>("qtdemorte").SendCompleted());      // the keyboard's return key calculates
                // 20 at the start + 5 births − 1 death + 3 bought − 2 sold − 4 moved out = 21.
                Assert.Equal(20 + 5 - 1 + 3 - 2 - 4, t.ViewModel<AcompBoviCorte0302MovimentacaoPageViewModel>().qtdeatual);
                t.Phone.Tap("Salvar");

                // The 4 head moved out of F 0 a 12 M arrive in the next female category: 15 + 4 =
                // 19.
                Assert.Contains("F 0 a 12 M | Qtde. Anterior. | 20 | Qtde. Atual | 21", t.Tela);
                Assert.Contains("F 13 a 24 M | Qtde. Anterior. | 15 | Qtde. Atual | 19", t.Tela);
                t.Phone.Back();
                t.Phone.Tap("10/2026");
                // October opens with September's closing 21 as its previous count and, with no
                // movement, the same current count.
                Assert.Contains("F 0 a 12 M | Qtde. Anterior. | 21 | Qtde. Atual | 21", t.Tela);
                t.Phone.Back();

                var setembro = t.Banco.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodos().ToList().Single(a => a.anomes == 202609);
                Assert.Equal((true, 80, 3500m, true), (setembro.isfazgestao, setembro.areaprodutiva, setembro.coemensal, setembro.ispendenteparasincronizar));
                var bezerras = Produto(t, 202609, 1101);
                // 3999 is the rounded 13.33 × the unit value 300, and 7.5 is the 1500 per head ÷
                // the 200 kg purchase weight.
                Assert.Equal((21, 13.33m, 3999m, 7.5m), (bezerras.qtdeatual, bezerras.vendapesoindividualemarroba, bezerras.vendavalorunitarioreaiscabeca, bezerras.valormedioreaisporkg));

                t.Phone.Menu();
                t.Phone.Tap("Sincronizar");
                // The menu entry comes first, then the button on the page it opens.
                t.Phone.Tap("sincronizar");
                Assert.Equal("Aviso: Sincronização terminada.", t.Alertas.Last());
                // The test server keeps its state as JSON under the test's home folder; this picks
                // September's entry from it.
                var servidor = JsonNode.Parse(File.ReadAllText(Path.Combine(t.Home, "servidor", "estado.json")))["acompanhamentos"].AsArray()
                    .Single(a => (int)a["anomes"] == 202609);
                Assert.Equal((80, 21), ((int)servidor["areaprodutiva"], (int)servidor["educateracompanhamentomaisinovacaoproduto"].AsArray().Single(p => (int)p["educdominioidcategoria"] == 1101)["qtdeatual"]));
                setembro = t.Banco.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodos().ToList().Single(a => a.anomes == 202609);
                // After syncing, the local header takes the server's id and turns from pending to
                // synced.
                Assert.Equal(((int)servidor["educateracompanhamentomaisinovacaoid"], true, false), (setembro.educateracompanhamentomaisinovacaoid, setembro.issincronizado, setembro.ispendenteparasincronizar));

                // The category row is deleted only locally, so the second download must bring it
                // back with 20 and 21 and the header's 80, as the server received them.
                t.Banco.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Excluir(bezerras.acompbovcortecategoriaid);
                Baixar(t);
                t.Phone.Tap("09/2026");
                Assert.Contains("F 0 a 12 M | Qtde. Anterior. | 20 | Qtde. Atual | 21", t.Tela);
                Assert.Equal(80, t.ViewModel<AcompBoviCorte0301CabecalhoPageViewModel>().areaprodutiva);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Saida_de_uma_categoria_e_a_entrada_da_proxima_do_mesmo_sexo_no_mesmo_mes()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                Baixar(t);
                t.Phone.Tap("09/2026");
                Movimentar(t, "F 0 a 12 M", ("Movimento de saída", "4"), ("Peso médio de saída", "180"));
                Movimentar(t, "F 0 a 12 M", ("Movimento de saída", "2"));            // replaces the entry, never adds to it
                Movimentar(t, "F > 36 M", ("Movimento de saída", "3"), ("Peso médio de saída", "400"));   // last female: no next one

                // 15 + 2 = 17, because the second exit of 2 replaced the 4. F > 36 M gives 40 − 3
                // = 37, and the males stay at 18 since the last female's exit goes nowhere.
                Assert.Contains("F 13 a 24 M | Qtde. Anterior. | 15 | Qtde. Atual | 17", t.Tela);
                Assert.Contains("F > 36 M | Qtde. Anterior. | 40 | Qtde. Atual | 37", t.Tela);
                Assert.Contains("M 0 a 12 M | Qtde. Anterior. | 18 | Qtde. Atual | 18", t.Tela);
                var novilhas = Produto(t, 202609, 1102);
                // The entry takes the source's exit count and its exit weight of 180, which the
                // second save did not retype.
                Assert.Equal((2, 180m), (novilhas.qtdemovimentoentrada, novilhas.pesomedioentrada));
                Assert.Equal(9.444m, System.Math.Round(novilhas.uaareanaoinovada.Value, 3));     // 17 head x 250 kg / 450, from the new head count
                // The entry stays in September: October's F 13 a 24 M row shows no entry and still
                // 15 head.
                Assert.Equal((0, 15), (Produto(t, 202610, 1102).qtdemovimentoentrada, Produto(t, 202610, 1102).qtdeatual));
                Assert.Equal(0, Produto(t, 202609, 1105).qtdemovimentoentrada);
                t.Phone.Tap("F > 36 M");
                // F > 36 M has no destination category, which is why its 3 head reach no other
                // category.
                Assert.Null(t.ViewModel<AcompBoviCorte0302MovimentacaoPageViewModel>().CategoriaDestino);
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Saldo_da_categoria_segue_pelos_meses_seguintes_da_mesma_propriedade_em_ordem_de_ano_e_mes()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                Baixar(t);
                var b = t.Banco;
                var novembro = Produto(t, 202611, 1101);
                // Two births are written straight into November, so the balance carried into
                // November must add them.
                novembro.qtdenascimento = 2;
                b.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Alterar(novembro);
                // One later month of the same property in the next year, and one month of another
                // property whose anomes 202612 falls between 202611 and 202701.
                foreach (var (propriedade, ano, mes) in new[] { (7001, 2027, 1), (7002, 2026, 12) })
                {
                    // anomes is built as ano × 100 + mes, e.g. 2027 × 100 + 1 = 202701, which is
                    // the key Produto searches by.
                    var cabecalho = new educateracompanhamentomaisinovacao { educturmapessoapropriedadeid = propriedade, ano = ano, mes = mes, anomes = ano * 100 + mes, usuarioid = 1 };
                    b.EducAterAcompanhamentoMaisInovacaoRepository.Incluir(cabecalho);
                    b.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Incluir(new educateracompanhamentomaisinovacaoproduto
                    { acompbovcorteid = cabecalho.acompbovcorteid, educdominioidcategoria = 1101, qtdemesanterior = 5, qtdeatual = 5 });
                }

                t.Phone.Tap("10/2026");
                Movimentar(t, "F 0 a 12 M", ("Nascimentos", "3"));

                // September is untouched (20, 20). October becomes 20 + 3 births = 23. November
                // opens with 23 and adds its own 2 births to reach 25. January 2027 takes 25 and
                // its own 5 and 5 are replaced.
                Assert.Equal(new[] { (20, 20), (20, 23), (23, 25), (25, 25) }, new[] { 202609, 202610, 202611, 202701 }
                    .Select(m => Produto(t, m, 1101)).Select(p => (p.qtdemesanterior.Value, p.qtdeatual)));
                // The other property's month keeps 5 and 5, so the balance follows only the same
                // property.
                Assert.Equal((5, 5), (Produto(t, 202612, 1101, 7002).qtdemesanterior.Value, Produto(t, 202612, 1101, 7002).qtdeatual));
                // Other categories of the later months are left as they were.
                Assert.Equal((15, 15), (Produto(t, 202611, 1102).qtdemesanterior.Value, Produto(t, 202611, 1102).qtdeatual));
                Assert.Empty(t.Phone.Errors);
            }
        }
    }
}
