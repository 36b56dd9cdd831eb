/*
 * Assigns a status to eight screens of an educturmadiagnosticohorticultura entity when the service
 * is constructed. Every status comes from ValidaTela applied to a constant true array, so the
 * entity's answers play no part. PreenchimentosGeral reads the stored values back and reports
 * which screens are Completo.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Service.EducTurma;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    public class DiagnosticoHorticulturaValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnosticohorticultura>
    {
        public DiagnosticoHorticulturaValidacaoService(educturmadiagnosticohorticultura educturmadiagnosticohorticultura) : base(educturmadiagnosticohorticultura)
        {
            // Each screen gets the same one-element true array, so its status depends only on how
            // ValidaTela treats that array, never on what the entity contains.
            Diagnostico.situacao_01 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_02 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_0201 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_0202 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_03 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_04 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_05 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_06 = ValidaTela(new bool[] { true });
        }

        public override bool[] PreenchimentosGeral()
        {
            // The flags are ordered 01, 02, 0201, 0202, 03, 04, 05, 06, so indexes 2 and 3 are the
            // sub-screens, not screens 03 and 04.
            return new bool[]
            {
                Diagnostico.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_02 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_0201 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_0202 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_03 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_04 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_05 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_06 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
            };
        }
    }
}
