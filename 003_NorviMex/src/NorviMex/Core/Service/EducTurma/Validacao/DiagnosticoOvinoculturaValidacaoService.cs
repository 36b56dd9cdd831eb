/*
 * Assigns a status to seven screens of an educturmadiagnosticoovinocultura entity when the service
 * is constructed. Every status comes from ValidaTela applied to a constant true array, so no field
 * of the entity is inspected. PreenchimentosGeral then reports, screen by screen, whether each
 * stored status is Completo.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    public class DiagnosticoOvinoculturaValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnosticoovinocultura>
    {
        public DiagnosticoOvinoculturaValidacaoService(educturmadiagnosticoovinocultura educturmadiagnosticoovinocultura) : base(educturmadiagnosticoovinocultura)
        {
            // The same constant array is used for all seven screens, so they all end up with
            // identical statuses.
            Diagnostico.situacao_01 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_02 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_03 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_04 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_05 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_06 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_07 = ValidaTela(new bool[] { true });
        }

        public override bool[] PreenchimentosGeral()
        {
            // Index i matches situacao_0(i+1). The values are read as stored at construction, not
            // recomputed.
            return new bool[]
            {
                Diagnostico.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_02 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_03 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_04 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_05 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_06 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_07 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
            };
        }
    }
}
