using System;
using System.Linq;
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace NorviMex.Tests.App
{
    /// <summary>
    /// The diagnostics of the activity programmes: from the producer's panel, each section
    /// filled, the panel recoloured, sent by Sincronizar and brought back by the panel's download.
    /// </summary>
    public class DiagnosticosAtividadesTests
    {
        /// <summary>
        /// The value written before synchronizing; after the download, the stored record must hold
        /// it again.
        /// </summary>
        private const string Digitado = "resposta digitada";
        /// <summary>
        /// A change made on the phone after synchronizing, which the download must overwrite.
        /// </summary>
        private const string Mudado = "mudada no aparelho";

        /// <summary>
        /// The property id must appear exactly once in this login's property list, because
        /// AbrirPrograma selects it with Single.
        /// </summary>
        [Fact]
        public void Apicultura_preenchida_sincronizada_e_baixada() =>
            Ciclo<DiagApicultura01PageViewModel>("maria", "1234", 7005,
                (vm, v) => vm.DiagnosticoApicultura.qtdeapiarios = v,
                b => b.DiagnosticoApiculturaRepository.ObterTodos().First(d => d.educturmapessoapropriedadeid == 7005).qtdeapiarios);

        /// <summary>
        /// The getter filters by property id, so it reads this property's record even when the
        /// table holds records for other properties.
        /// </summary>
        [Fact]
        public void Avicultura_preenchida_sincronizada_e_baixada() =>
            Ciclo<DiagAvicultura01PageViewModel>("joao", "abcd", 7101,
                (vm, v) => vm.DiagnosticoAvicultura.modeloproducao = v,
                b => b.DiagnosticoGranjaPlusAviculturaRepository.ObterTodos().First(d => d.educturmapessoapropriedadeid == 7101).modeloproducao);

        [Fact]
        public void Suinocultura_preenchida_sincronizada_e_baixada() =>
            Ciclo<DiagSuinocultura01PageViewModel>("joao", "abcd", 7102,
                (vm, v) => vm.DiagnosticoSuinocultura.modeloproducao = v,
                b => b.DiagnosticoGranjaPlusSuinoculturaRepository.ObterTodos().First(d => d.educturmapessoapropriedadeid == 7102).modeloproducao);

        [Fact]
        public void Ovinocultura_preenchida_sincronizada_e_baixada() =>
            Ciclo<DiagOvino01PageViewModel>("joao", "abcd", 7103,
                (vm, v) => vm.DiagnosticoOvinocultura.areaatividade = v,
                b => b.DiagnosticoOvinoculturaRepository.ObterTodos().First(d => d.educturmapessoapropriedadeid == 7103).areaatividade);

        [Fact]
        public void Piscicultura_preenchida_sincronizada_e_baixada() =>
            Ciclo<DiagPiscicultura01InformacaoProducaoPageViewModel>("joao", "abcd", 7104,
                (vm, v) => vm.DiagnosticoPiscicultura.c2_1 = v,
                b => b.DiagnosticoPisciculturaRepository.ObterTodos().First(d => d.educturmapessoapropriedadeid == 7104).c2_1);

        [Fact]
        public void FlorestaPlantada_preenchida_sincronizada_e_baixada() =>
            Ciclo<DiagFlorestaPlantada01PageViewModel>("joao", "abcd", 7105,
                (vm, v) => vm.DiagnosticoFlorestas.tipodeorganizacao = v,
                b => b.DiagnosticoMaisFlorestaPlantadaRepository.ObterTodos().First(d => d.educturmapessoapropriedadeid == 7105).tipodeorganizacao);

        [Fact]
        public void Agroindustria_fica_incompleta_sem_campo_exigido_e_sincroniza_quando_completa()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                var painel = AbrirPrograma(t, 7004);
                var secoes = painel.Areas.Select(a => a.titulo).ToList();
                // Section titles are kept as strings so the same sections can be tapped again
                // after the panel page is rebuilt.
                Assert.Equal(7, secoes.Count);

                // Section 1: "another state" opens its follow-up; everything but the schooling
                // answered leaves the section incomplete (yellow).
                t.Phone.Tap(secoes[0]);
                Assert.DoesNotContain("Outro Estado:", t.Tela);
                // Find gives the position of the label, and +1 targets the picker after it; the
                // assertion on perfilproprietario shows what option 2 selects.
                t.Phone.Pick(t.Phone.Find("1.9. Origem:") + 1, 2);
                Assert.Contains("Outro Estado:", t.Tela);
                var perfil = t.ViewModel<DiagAgroIndustria01PerfilPageViewModel>();
                Assert.Equal("OUTRO MUNICÍPIO / ESTADO", perfil.DiagnosticoAgroindustria.perfilproprietario);
                // Preencher fills only null properties, so the picked origin stays; escolaridade
                // is then cleared, leaving one required answer of section 1 missing.
                Preencher(perfil.DiagnosticoAgroindustria);
                perfil.DiagnosticoAgroindustria.escolaridade = null;
                t.Phone.Back();
                // The panel is read again from the current page, so Areas shows the state after
                // the section closed.
                painel = t.ViewModel<Diagnostico02ProdutorPainelPageViewModel>();
                Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Parcial, painel.Areas[0].Situacao);
                Assert.Equal(Color.Yellow, painel.Areas[0].Cor);

                // Every section filled: all green, the diagnostic is finished.
                foreach (var secao in secoes)
                {
                    t.Phone.Tap(secao);
                    // Each section page's binding context is cast to the generic agroindustria
                    // view model; a page of another type would make the cast throw. Preencher also
                    // fills the escolaridade that was cleared earlier.
                    Preencher(((NorviMex.ViewModels.UtilViewModel.DiagnosticoAgroindustriaViewModelGenerico)t.Pagina.BindingContext).DiagnosticoAgroindustria);
                    t.Phone.Back();
                }
                painel = t.ViewModel<Diagnostico02ProdutorPainelPageViewModel>();
                Assert.All(painel.Areas, a => Assert.Equal(Color.Green, a.Cor));
                // Banco builds a new RepositoryWrapper on each call, so salvo always reads the
                // current database.
                Func<RepositoryWrapper, educturmadiagnosticoagroindustria> salvo = b => b.DiagnosticoAgroindustriaRepository.ObterTodos().First(d => d.educturmapessoapropriedadeid == 7004);
                Assert.True(salvo(t.Banco).isfinalizado);

                Sincronizar(t);

                // After synchronizing, escolaridade is changed only on the phone; the download
                // must replace it with the server's copy.
                AbrirPrograma(t, 7004);
                t.Phone.Tap(secoes[0]);
                t.ViewModel<DiagAgroIndustria01PerfilPageViewModel>().DiagnosticoAgroindustria.escolaridade = Mudado;
                t.Phone.Back();
                Baixar(t);
                // "x" is the text Preencher writes into empty string answers, so it is the value
                // the server received.
                Assert.Equal("x", salvo(t.Banco).escolaridade);
                // No error is recorded by the phone during the whole flow.
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Agroindustria_regras_de_preenchimento()
        {
            // Nothing answered: every section pending, the diagnostic not started.
            var d = new educturmadiagnosticoagroindustria();
            // ValidarGeral writes each section's state and the isiniciado and isfinalizado flags
            // onto the record itself.
            new DiagnosticoAgroindustriaValidacaoService(d).ValidarGeral();
            Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Pendente, d.situacao_01);
            Assert.False(d.isiniciado);

            // A follow-up answer ("outro estado") is not required; one credit answer missing leaves
            // section 5 partial and the diagnostic unfinished, so Sincronizar does not pick it.
            Preencher(d);
            // outroestado is a section 1 follow-up answer and valordasparcelas a section 5 credit
            // answer; only the second affects completeness.
            d.outroestado = null;
            d.valordasparcelas = null;
            new DiagnosticoAgroindustriaValidacaoService(d).ValidarGeral();
            Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Completo, d.situacao_01);
            Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Parcial, d.situacao_05);
            Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Completo, d.situacao_06);
            Assert.True(d.isiniciado);
            Assert.False(d.isfinalizado);
        }

        [Fact]
        public void Horticultura_formularios_incluem_e_editam_linhas_sincronizadas_e_baixadas()
        {
            using (var t = new Telefone())
            {
                t.Entrar();
                // Another property's diagnostic, stored first: its answers are not this one's.
                t.Banco.DiagnosticoHorticulturaRepository.Iniciar(7001, 1);
                var painel = AbrirPrograma(t, 7003);
                var secoes = painel.Areas.Select(a => a.titulo).ToList();
                Assert.Equal(8, secoes.Count);
                foreach (var secao in secoes)
                {
                    t.Phone.Tap(secao);
                    // Sections not matched here are only opened and closed, yet the panel is
                    // expected all green after the loop.
                    switch (t.Pagina.BindingContext)
                    {
                        case DiagHorticultura030201ProducaoMediaPageViewModel _:
                            // add a row, edit it, then open it and cancel
                            t.Phone.Tap("Adicionar");
                            // The "Área" text "2" is stored as the number 2, as the tuple check
                            // below shows.
                            Formulario(t, ("Cultura", "Alface"), ("Produção", "300 kg"), ("Área", "2"));
                            t.Phone.Tap("Salvar");
                            t.Phone.Tap("Alface");
                            Formulario(t, ("Cultura", "Alface crespa"));
                            t.Phone.Tap("Salvar");
                            t.Phone.Tap("Alface crespa");
                            Formulario(t, ("Cultura", "Rúcula"));
                            t.Phone.Tap("Cancelar");
                            // Single proves the edit replaced the row rather than adding one, and
                            // the cancelled "Rúcula" change was discarded.
                            var linha = Assert.Single(t.ViewModel<DiagHorticultura030201ProducaoMediaPageViewModel>().Listagem);
                            Assert.Equal(("Alface crespa", "300 kg", 2), (linha.cultura, linha.producao, linha.area));
                            break;
                        case DiagHorticultura030202QuantoEPIPageViewModel _:
                            // Respirador is marked and saved; Luva is marked and then cancelled,
                            // which is why estado lists Respirador but not Luva.
                            t.Phone.Tap("Respirador");
                            t.Phone.Tap(t.Phone.Find("Vendas") + 1);
                            t.Phone.Tap("Salvar");
                            t.Phone.Tap("Luva");
                            t.Phone.Tap(t.Phone.Find("Compras") + 1);
                            t.Phone.Tap("Cancelar");
                            break;
                        case DiagHorticultura0303MercadoProcessamentoPageViewModel _:
                            t.Phone.Tap("Ceasa");
                            // The control after this question sets realizacomercializacaoformal,
                            // which appears as "True" at the end of estado.
                            t.Phone.Tap(t.Phone.Find("3.2 Realiza comercialização formal?") + 1);
                            break;
                        case DiagHorticultura0304FormacaoProfissionalPageViewModel _:
                            t.Phone.Tap("Agrotóxicos");
                            t.Phone.Tap(t.Phone.Find("Tem interesse?") + 1);
                            t.Phone.Tap("Salvar");
                            break;
                    }
                    t.Phone.Back();
                }
                painel = t.ViewModel<Diagnostico02ProdutorPainelPageViewModel>();
                Assert.All(painel.Areas, a => Assert.Equal(Color.Green, a.Cor));

                // Builds "production cultures|options with any of the four flags set|formal sale
                // answer". For example, one row "Alface crespa" plus three flagged options gives
                // "Alface crespa|Respirador,Agrotóxicos,Ceasa|True".
                Func<RepositoryWrapper, string> estado = b =>
                {
                    var d = b.DiagnosticoHorticulturaRepository.ObterTodos().First(c => c.educturmapessoapropriedadeid == 7003);
                    var r = b.DiagnosticoHorticulturaOpcaoRespostaRepository.ObterTodos().Where(c => c.diagnosticohorticulturaid == d.diagnosticohorticulturaid).ToList();
                    var m = b.DiagnosticoHorticulturaProducaoMediaRepository.ObterTodos().Where(c => c.diagnosticohorticulturaid == d.diagnosticohorticulturaid).ToList();
                    return string.Join(";", m.Select(c => c.cultura))
                        + "|" + string.Join(",", r.Where(c => c.ispossui || c.isutiliza || c.isselecionado || c.isteminteresse).Select(c => c.descricaoopcao))
                        + "|" + d.realizacomercializacaoformal;
                };
                Assert.Equal("Alface crespa|Respirador,Agrotóxicos,Ceasa|True", estado(t.Banco));

                Sincronizar(t);

                // A row changed on the phone; the download brings back what the server got.
                AbrirPrograma(t, 7003);
                t.Phone.Tap(secoes[2]);
                // Opens the saved row from the listing in section index 2 to change its culture on
                // the phone only.
                t.Phone.Tap("Alface crespa");
                Formulario(t, ("Cultura", Mudado));
                t.Phone.Tap("Salvar");
                t.Phone.Back();
                // Production cultures come first in estado, so the change shows as its prefix.
                Assert.StartsWith(Mudado, estado(t.Banco));
                Baixar(t);
                Assert.Equal("Alface crespa|Respirador,Agrotóxicos,Ceasa|True", estado(t.Banco));
                Assert.Empty(t.Phone.Errors);
            }
        }

        /// <summary>
        /// Every section opened from the panel (the first one answered), the panel all green, the
        /// answer sent by Sincronizar; changed on the phone, the panel's download brings it back.
        /// </summary>
        private static void Ciclo<TVm>(string login, string senha, int propriedade, Action<TVm, string> responder, Func<RepositoryWrapper, string> resposta) where TVm : class
        {
            using (var t = new Telefone())
            {
                t.Entrar(login, senha);
                var painel = AbrirPrograma(t, propriedade);
                var secoes = painel.Areas.Select(a => a.titulo).ToList();
                Assert.NotEmpty(secoes);
                foreach (var secao in secoes)
                {
                    t.Phone.Tap(secao);
                    // Only the page whose binding context is TVm gets the answer; every other
                    // section is opened and closed unanswered.
                    if (t.Pagina.BindingContext is TVm vm)
                        responder(vm, Digitado);
                    t.Phone.Back();
                }
                painel = t.ViewModel<Diagnostico02ProdutorPainelPageViewModel>();
                Assert.All(painel.Areas, a => Assert.Equal(Color.Green, a.Cor));
                Assert.Equal(Digitado, resposta(t.Banco));

                Sincronizar(t);

                AbrirPrograma(t, propriedade);
                t.Phone.Tap(secoes[0]);
                // ViewModel casts the binding context, so TVm must be the first section's view
                // model, or this throws InvalidCastException.
                responder(t.ViewModel<TVm>(), Mudado);
                t.Phone.Back();
                Assert.Equal(Mudado, resposta(t.Banco));
                Baixar(t);
                // The download overwrites Mudado with Digitado, the value the server stored when
                // Sincronizar ran.
                Assert.Equal(Digitado, resposta(t.Banco));
                Assert.Empty(t.Phone.Errors);
            }
        }

        /// <summary>Menu → Diagnóstico → the property → its specific programme.</summary>
        private static Diagnostico02ProdutorPainelPageViewModel AbrirPrograma(Telefone t, int propriedade)
        {
            t.Phone.Menu();
            t.Phone.Tap("Diagnóstico e Acompanh.");
            var lista = t.ViewModel<Diagnostico01ProdutorViewModel>();
            // Single throws when the property is missing from the list or appears twice.
            var item = lista.ListaPropriedades.Single(p => p.educturmapessoapropriedadeid == propriedade);
            // The list item has no label to tap, so its command runs on the main thread and the
            // phone is pumped until idle.
            t.NaTela(() => lista.VisualizarEventoCommand.Execute(item));
            t.Phone.Tap("DIAGNÓSTICO ESPECÍFICO");
            return t.ViewModel<Diagnostico02ProdutorPainelPageViewModel>();
        }

        /// <summary>Sincronizar's button; then, the page opened again, nothing is left to send.</summary>
        private static void Sincronizar(Telefone t)
        {
            t.Phone.Menu();
            // The menu entry opens the page, and the lowercase "sincronizar" is its button; the
            // end-of-sync alert is recorded by Telefone's Responder.
            t.Phone.Tap("Sincronizar");
            t.Phone.Tap("sincronizar");
            Assert.Contains("Aviso: Sincronização terminada.", t.Alertas);
            // The page is opened again so its counter is recomputed; zero means every finished
            // diagnostic was sent.
            t.Phone.Menu();
            t.Phone.Tap("Sincronizar");
            Assert.Equal(0, t.ViewModel<SincronizarPageViewModel>().QtdeTotalDiagnosticosParaSincronizar);
        }

        /// <summary>The panel's download (toolbar), confirmed.</summary>
        private static void Baixar(Telefone t)
        {
            // Queued before the tap so the confirmation is answered "Sim"; otherwise Responder
            // picks the alert's last button and the download would not be confirmed.
            t.Respostas = new[] { "Sim" };
            t.Phone.Tap("refresh_branco.png");
        }

        /// <summary>Types into the entry under each label of a form.</summary>
        private static void Formulario(Telefone t, params (string Rotulo, string Texto)[] campos)
        {
            // Fields are typed in the order given, each through DiagnosticoPadraoTests.Digitar.
            foreach (var (rotulo, texto) in campos)
                DiagnosticoPadraoTests.Digitar(t, rotulo, texto);
        }


        /// <summary>Answers every unanswered question of a record ("x", or the type's default).</summary>
        private static void Preencher(object modelo)
        {
            // Only writable properties that are currently null are filled: strings become "x", and
            // nullable value types get their underlying default, such as 0 for int? or false for
            // bool?. Non-nullable value types are never null and are left alone, as are other
            // reference types.
            foreach (var p in modelo.GetType().GetProperties().Where(p => p.CanWrite && p.GetValue(modelo) == null))
            {
                if (p.PropertyType == typeof(string))
                    p.SetValue(modelo, "x");
                else if (Nullable.GetUnderlyingType(p.PropertyType) is Type tipo)
                    p.SetValue(modelo, Activator.CreateInstance(tipo));
            }
        }
    }
}
