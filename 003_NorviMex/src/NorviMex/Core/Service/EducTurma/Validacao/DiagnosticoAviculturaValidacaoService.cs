/*
 * Sets seven screen statuses for the granja plus avicultura diagnostic, each from ValidaTela over
 * a single constant true, without reading any field of the record; PreenchimentosGeral reports
 * them in screen order.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    public class DiagnosticoAviculturaValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnosticogranjaplusavicultura>
    {
        public DiagnosticoAviculturaValidacaoService(educturmadiagnosticogranjaplusavicultura educturmadiagnosticogranjaplusavicultura) : base(educturmadiagnosticogranjaplusavicultura)
        {
            // Each of the seven screens gets the same {true} list, so filling in or clearing
            // fields of the record cannot change the flags passed to ValidaTela.
            Diagnostico.situacao_01 = ValidaTela(new[] {
                true
            });

            Diagnostico.situacao_02 = ValidaTela(new[] {
                true
            });

            Diagnostico.situacao_03 = ValidaTela(new[] {
                true
            });

            Diagnostico.situacao_04 = ValidaTela(new[] {
                true
            });

            Diagnostico.situacao_05 = ValidaTela(new[] {
                true
            });

            Diagnostico.situacao_06 = ValidaTela(new[] {
                true
            });

            Diagnostico.situacao_07 = ValidaTela(new[] {
                true
            });
        }

        /// <summary>
        /// Seven entries, from index 0 for situacao_01 to index 6 for situacao_07, each true only
        /// when that stored status equals Completo.
        /// </summary>
        public override bool[] PreenchimentosGeral()
        {
            return new[] {
            Diagnostico.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_02 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_03 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_04 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_05 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_06 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_07 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            };
        }
    }
}
