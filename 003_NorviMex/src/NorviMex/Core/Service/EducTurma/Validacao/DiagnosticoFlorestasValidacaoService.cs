/*
 * Gives every screen of an educturmadiagnosticomaisflorestaplantada entity a status at
 * construction by passing a constant true array to ValidaTela, so none of the entity's answers is
 * inspected. PreenchimentosGeral then reports, in order, whether situacao_01 to situacao_03 hold
 * Completo.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    public class DiagnosticoFlorestasValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnosticomaisflorestaplantada>
    {
        public DiagnosticoFlorestasValidacaoService(educturmadiagnosticomaisflorestaplantada educturmadiagnosticomaisflorestaplantada) : base(educturmadiagnosticomaisflorestaplantada)
        {
            Diagnostico.situacao_01 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_02 = ValidaTela(new bool[] { true });
            Diagnostico.situacao_03 = ValidaTela(new bool[] { true });
        }

        /// <summary>
        /// The result has three entries, indexed 0 to 2 for situacao_01 to situacao_03.
        /// </summary>
        public override bool[] PreenchimentosGeral()
        {
            return new bool[]
            {
                Diagnostico.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_02 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_03 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            };
        }
    }
}
