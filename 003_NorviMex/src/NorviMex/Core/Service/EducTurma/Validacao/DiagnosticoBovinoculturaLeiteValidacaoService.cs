/*
 * Computes per-screen fill statuses for an educturmadiagnosticoleite entity as soon as the service
 * is constructed. The constructor runs Validar01 through Validar07 in order, passes each flag
 * array to the base class's ValidaTela, and writes the result into the matching situacao_NN field
 * of the wrapped Diagnostico. PreenchimentosGeral only reads those stored fields back, so changes
 * made to the entity after construction are not reflected until a new service is created.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
namespace NorviMex.Core.Service.EducTurma.Validacao
{
    public class DiagnosticoBovinoculturaLeiteValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnosticoleite>
    {
        public DiagnosticoBovinoculturaLeiteValidacaoService(educturmadiagnosticoleite educturmadiagnosticoleite) : base(educturmadiagnosticoleite)
        {
            // Validation runs here rather than in PreenchimentosGeral, so merely constructing the
            // service modifies the entity's status fields.
            Diagnostico.situacao_01 = ValidaTela(Validar01());
            Diagnostico.situacao_02 = ValidaTela(Validar02());
            Diagnostico.situacao_03 = ValidaTela(Validar03());
            Diagnostico.situacao_04 = ValidaTela(Validar04());
            Diagnostico.situacao_05 = ValidaTela(Validar05());
            Diagnostico.situacao_06 = ValidaTela(Validar06());
            Diagnostico.situacao_07 = ValidaTela(Validar07());
        }

        /// <summary>
        /// The Diagnostico != null &amp;&amp; prefix short-circuits, so inside this method a null
        /// entity produces false flags instead of an exception. The other ten answers only need to
        /// be non-null.
        /// </summary>
        public bool[] Validar01()
        {
            return new bool[]
            {
                    Diagnostico != null && Diagnostico.producaomediaultimoanoaguas != null,
                    Diagnostico != null && Diagnostico.producaomediaultimoanoseca != null,
                    Diagnostico != null && Diagnostico.producaomediaultimomes != null,
                    Diagnostico != null && Diagnostico.areadestinadaatividadeleiteira != null,
                    Diagnostico != null && Diagnostico.numerovacaslactacaoultimomes != null,
                    Diagnostico != null && Diagnostico.numerovacassecasultimomes != null,
                    Diagnostico != null && Diagnostico.consumomedioleitefamiliaultimomes != null,
                    Diagnostico != null && Diagnostico.quantidadebezerroaleitamento != null,
                    Diagnostico != null && Diagnostico.comercializalaticinio != null,
                    Diagnostico != null && Diagnostico.distancianciapropriedadelaticinio != null                    
            };
        }

        /// <summary>
        /// Checks the same ten answers as Validar01, in the same order, and feeds situacao_02.
        /// </summary>
        public bool[] Validar02()
        {
            return new bool[]
            {
                    Diagnostico != null && Diagnostico.producaomediaultimoanoaguas != null,
                    Diagnostico != null && Diagnostico.producaomediaultimoanoseca != null,
                    Diagnostico != null && Diagnostico.producaomediaultimomes != null,
                    Diagnostico != null && Diagnostico.areadestinadaatividadeleiteira != null,
                    Diagnostico != null && Diagnostico.numerovacaslactacaoultimomes != null,
                    Diagnostico != null && Diagnostico.numerovacassecasultimomes != null,
                    Diagnostico != null && Diagnostico.consumomedioleitefamiliaultimomes != null,
                    Diagnostico != null && Diagnostico.quantidadebezerroaleitamento != null,
                    Diagnostico != null && Diagnostico.comercializalaticinio != null,
                    Diagnostico != null && Diagnostico.distancianciapropriedadelaticinio != null
            };
        }

        public bool[] Validar03()
        {
            // HasValue accepts any stored number, zero included. tipoalimentacaobezerro only needs
            // to be non-null.
            return new bool[]
            {
                Diagnostico != null && Diagnostico.c6_1_1_1.HasValue,
                Diagnostico != null && Diagnostico.c6_1_2_1.HasValue,
                Diagnostico != null && Diagnostico.c6_1_3_1.HasValue,
                Diagnostico != null && Diagnostico.c6_1_5_1.HasValue,
                Diagnostico != null && Diagnostico.tipoalimentacaobezerro != null,
            };
        }

        /// <summary>
        /// No answer is inspected; this screen gets a single constant true.
        /// </summary>
        public bool[] Validar04()
        {
            return new bool[]
            {
                true
            };
        }

        public bool[] Validar05()
        {
            // This screen depends on c6_4_1_1 having a value and nothing else.
            return new bool[]
            {
                Diagnostico != null && Diagnostico.c6_4_1_1.HasValue,
            };
        }

        public bool[] Validar06()
        {
            // Two nullable values must be set, and idedamedianovilhasprimeiroparto must be
            // non-null.
            return new bool[]
            {
                Diagnostico.c6_4_6_1.HasValue,
                Diagnostico.idedamedianovilhasprimeiroparto != null,
                Diagnostico.c6_4_8_1.HasValue,
            };
        }

        public bool[] Validar07()
        {
            // Four flags, one per c8_ field. Each passes as soon as the field holds any value.
            return new bool[]
            {
                Diagnostico != null && Diagnostico.c8_2_1.HasValue,
                Diagnostico != null && Diagnostico.c8_3_1.HasValue,
                Diagnostico != null && Diagnostico.c8_4_1.HasValue,
                Diagnostico != null && Diagnostico.c8_5_1.HasValue,

            };
        }

        /// <summary>
        /// Index i of the result matches situacao_0(i+1). The values are those stored by the
        /// constructor; no re-validation happens here.
        /// </summary>
        public override bool[] PreenchimentosGeral()
        {
            return new bool[]
            {
                Diagnostico.situacao_01  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_02  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_03  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_04  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_05  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_06  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_07  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
            };
        }
    }
}
