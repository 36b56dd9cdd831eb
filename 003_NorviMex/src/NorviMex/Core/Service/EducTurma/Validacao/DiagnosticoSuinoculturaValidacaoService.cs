/*
 * Sets all seven situation fields of the diagnosis record and reports which of them are complete,
 * so that the inherited ValidarGeral can set isiniciado and isfinalizado. The constructor fills
 * the fields first, so PreenchimentosGeral returns seven true values unless they are changed
 * afterwards.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    public class DiagnosticoSuinoculturaValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnosticogranjaplussuinocultura>
    {
        public DiagnosticoSuinoculturaValidacaoService(educturmadiagnosticogranjaplussuinocultura educturmadiagnosticogranjaplussuinocultura) : base(educturmadiagnosticogranjaplussuinocultura)
        {
            // An array holding one true makes ValidaTela return Completo, because All is true for
            // it.
            Diagnostico.situacao_01 = this.ValidaTela(new bool[] { true });
            Diagnostico.situacao_02 = this.ValidaTela(new bool[] { true });
            Diagnostico.situacao_03 = this.ValidaTela(new bool[] { true });
			Diagnostico.situacao_04 = this.ValidaTela(new bool[] { true });
            Diagnostico.situacao_05 = this.ValidaTela(new bool[] { true });
			Diagnostico.situacao_06 = this.ValidaTela(new bool[] { true });
			Diagnostico.situacao_07 = this.ValidaTela(new bool[] { true });

        }

        public override bool[] PreenchimentosGeral()
        {
            // An entry is true only for Completo, so a Parcial screen counts as false and does not
            // mark the diagnosis as started.
            return new bool[] {
                    Diagnostico.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                    Diagnostico.situacao_02 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                    Diagnostico.situacao_03 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
					Diagnostico.situacao_04 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                    Diagnostico.situacao_05 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
					Diagnostico.situacao_06 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
					Diagnostico.situacao_07 == SituacaoPreenchimentoDiagnosticoEnum.Completo
			};

        }


    }
}
