/*
 * Tests the beef-cattle and dairy diagnostic validation services. Each test builds a partly filled
 * record and runs ValidarGeral, which sets the per-section situacao fields and the isiniciado and
 * isfinalizado flags. The test then fills more fields and validates again. A new service is built
 * over the same record object for every call, so each pass grades the record as it stands at that
 * moment. Single sections of the beef record are graded through the Tela helper instead of the
 * full pass.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Service.EducTurma.Validacao;
using Xunit;
using static NorviMex.Core.Models.Enums.SituacaoPreenchimentoDiagnosticoEnum;

namespace NorviMex.Tests.Core
{
    public class DiagnosticoBovinoculturaValidacaoTests
    {
        /// <summary>
        /// Builds a service over the record, lets the caller choose which section validator runs,
        /// and passes that validator's boolean array to ValidaTela to get one status for the
        /// screen. Field changes made before the call are therefore seen.
        /// </summary>
        private static SituacaoPreenchimentoDiagnosticoEnum Tela(educturmadiagnosticobovinoculturacorte d, System.Func<DiagnosticoBovinoculturaCorteValidacaoService, bool[]> validar)
        {
            var servico = new DiagnosticoBovinoculturaCorteValidacaoService(d);
            return servico.ValidaTela(validar(servico));
        }

        [Fact]
        public void Corte_cada_secao_segue_sua_regra_e_so_finaliza_com_as_treze_completas()
        {
            // Only the activity and the production system are set, so most sections start empty;
            // the asserts below fix how several sections grade this same starting state.
            var d = new educturmadiagnosticobovinoculturacorte { atividades = "CRIA", sistemaproducao = "EXTENSIVO" };
            new DiagnosticoBovinoculturaCorteValidacaoService(d).ValidarGeral();
            Assert.Equal(Parcial, d.situacao_08);                            // participaoutroprograma missing
            Assert.Equal(Pendente, d.situacao_10);                           // unanswered yes/no asks for its text
            // Sections 13, 17, 18 and 19 already count as complete with just these two fields set.
            Assert.Equal((Completo, Completo, Completo, Completo), (d.situacao_13, d.situacao_17, d.situacao_18, d.situacao_19));
            // Some sections are complete and others are not, so the record counts as started but
            // not finished.
            Assert.True(d.isiniciado);
            Assert.False(d.isfinalizado);

            // The three other yes/no answers are false and only chemical fertilizer is true, so
            // its companion text alone decides between Parcial and Completo.
            d.fazanalisesolo = false; d.utilizaaduboorganico = false; d.utilizadefensivoagricola = false;
            d.utilizaaduboquimico = true;
            Assert.Equal(Parcial, Tela(d, s => s.Validar10()));
            d.utilizaaduboquimicoqual = "NPK";
            Assert.Equal(Completo, Tela(d, s => s.Validar10()));

            d.alimentacaosimnaostr = "SIM"; d.alimentacaofenodias = 0;       // "SIM" needs some source with days
            Assert.Equal(Pendente, Tela(d, s => s.Validar11()));
            d.alimentacaofenodias = 30;
            Assert.Equal(Completo, Tela(d, s => s.Validar11()));

            d.desmama = "NÃO SE APLICA"; d.recria = "NÃO SE APLICA";
            d.engorda = "SIM"; d.pesoabatemachoentrada = 300; d.pesoabatemacho = 500; d.tempomachoabateentradasaida = 6;
            d.pesoabatefemeaentrada = 250; d.pesoabatefemea = 420; d.tempofemeaabateentradasaida = 0;   // zero is not a figure
            Assert.Equal(Parcial, Tela(d, s => s.Validar15()));
            d.tempofemeaabateentradasaida = 7;
            Assert.Equal(Completo, Tela(d, s => s.Validar15()));

            d.rendabruda12 = 0; d.desenbolso12 = 0;                          // zero amounts are answers
            Assert.Equal(Completo, Tela(d, s => s.Validar16()));

            // These lines fill the sections still open in one go; the chained assignment gives all
            // five supplement fields the same text.
            d.participaoutroprograma = "NENHUMA"; d.salbranco = d.salmineral = d.baixoconsumo = d.altoconsumo = d.concentrado = "NÃO USA";
            d.manejoreprodutivo = "NÃO SE APLICA"; d.sucessaoatividade = "FILHOS CONTINUARÃO COM A ATIVIDADE";
            new DiagnosticoBovinoculturaCorteValidacaoService(d).ValidarGeral();
            Assert.False(d.isfinalizado);                                    // 21: the dream is still empty
            d.sonhodoprodutor = "CRESCER";
            // A fresh service grades every section again, so isfinalizado is recomputed from the
            // record as it now stands.
            new DiagnosticoBovinoculturaCorteValidacaoService(d).ValidarGeral();
            Assert.True(d.isfinalizado);
        }

        [Fact]
        public void Leite_cada_secao_segue_sua_regra_e_so_finaliza_com_as_sete_completas()
        {
            // The range answers are text and the c6_ fields are numbers; section 4 is already
            // complete from these values alone.
            var d = new educturmadiagnosticoleite
            {
                producaomediaultimoanoaguas = "ATÉ 50 L/DIA", producaomediaultimoanoseca = "ATÉ 50 L/DIA", producaomediaultimomes = "ATÉ 50 L/DIA",
                areadestinadaatividadeleiteira = "ATÉ 10 HA", numerovacaslactacaoultimomes = "ATÉ 10", numerovacassecasultimomes = "ATÉ 10",
                consumomedioleitefamiliaultimomes = "ATÉ 30 L", quantidadebezerroaleitamento = "ATÉ 05", comercializalaticinio = "1",
                c6_1_1_1 = 1, c6_1_2_1 = 0, c6_4_6_1 = 1,
            };
            new DiagnosticoBovinoculturaLeiteValidacaoService(d).ValidarGeral();
            Assert.Equal(Parcial, d.situacao_01);                            // distance to the dairy missing
            Assert.Equal(Parcial, d.situacao_03);                            // 0 is an answer, the rest missing
            Assert.Equal(Completo, d.situacao_04);
            Assert.Equal(Pendente, d.situacao_05);
            Assert.Equal(Parcial, d.situacao_06);
            Assert.Equal(Pendente, d.situacao_07);
            Assert.True(d.isiniciado);
            Assert.False(d.isfinalizado);

            // These lines fill the fields the first pass left open but hold back c8_5_1, so
            // section 7 moves from Pendente only to Parcial.
            d.distancianciapropriedadelaticinio = "ATÉ 50 KM";
            d.c6_1_3_1 = 1; d.c6_1_5_1 = 0; d.tipoalimentacaobezerro = "NATURAL";
            d.c6_4_1_1 = 2;
            d.idedamedianovilhasprimeiroparto = "22 A 30 MESES"; d.c6_4_8_1 = 2;
            d.c8_2_1 = 1; d.c8_3_1 = 1; d.c8_4_1 = 0;
            new DiagnosticoBovinoculturaLeiteValidacaoService(d).ValidarGeral();
            Assert.Equal(Parcial, d.situacao_07);
            Assert.False(d.isfinalizado);
            // Setting c8_5_1, even to 0, completes section 7 and lets the record finish.
            d.c8_5_1 = 0;
            new DiagnosticoBovinoculturaLeiteValidacaoService(d).ValidarGeral();
            Assert.True(d.isfinalizado);
        }
    }
}
