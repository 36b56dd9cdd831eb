/*
 * Sets five screen statuses for the apicultura diagnostic, each from ValidaTela over a single
 * constant true, so no field of the record is read here; PreenchimentosGeral reports them in
 * screen order.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    public class DiagnosticoApiculturaValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnosticoapicultura>
    {
        public DiagnosticoApiculturaValidacaoService(educturmadiagnosticoapicultura educturmadiagnosticoapicultura) : base(educturmadiagnosticoapicultura)
        {
            // No field is inspected; every screen receives the same {true} list, so the flags
            // never depend on the record's contents.
            Diagnostico.situacao_01 = ValidaTela(new[]
            {
                true
            });

            Diagnostico.situacao_02 = ValidaTela(new[]
            {
                true
            });

            Diagnostico.situacao_03 = ValidaTela(new[]
            {
                true
            });

            Diagnostico.situacao_04 = ValidaTela(new[]
            {
                true
            });

            Diagnostico.situacao_05 = ValidaTela(new[]
            {
                true
            });
        }

        /// <summary>
        /// Five entries, from index 0 for situacao_01 to index 4 for situacao_05, each true when
        /// that stored status equals Completo.
        /// </summary>
        public override bool[] PreenchimentosGeral()
        {
            return new[] {
            Diagnostico.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_02 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_03 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_04 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_05 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            };
        }
    }
}
