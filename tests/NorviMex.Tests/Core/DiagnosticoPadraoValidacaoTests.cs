/*
 * Checks the standard diagnostic validation. A record with a few general fields set is graded
 * section by section. Then one answer changes, and a fresh service validates the record again.
 */
using System;
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Service.EducTurma.Validacao;
using Xunit;

namespace NorviMex.Tests.Core
{
    public class DiagnosticoPadraoValidacaoTests
    {
        [Fact]
        public void Secoes_seguem_as_regras_e_o_geral_so_fecha_com_todas_completas()
        {
            var d = new educturmadiagnostico
            {
                datadiagnostico = DateTime.Today, origemprodutor = 1, conhecimentoinformatica = "S", distanciamunicipio = "10",
                residenciadoprodutor = 2,           // not 1: the visit frequency is then required
                possuicar = "S",                    // "S" without the number
            };

            var servico = new DiagnosticoPadraoValidacaoService(d);
            servico.ValidarGeral();

            Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Parcial, d.situacao_01);      // rotaacesso missing
            Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Parcial, d.situacao_02);
            Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Pendente, d.situacao_05);
            // Sections 1 and 2 are partial, yet isiniciado stays false while section 5 is
            // Pendente.
            Assert.False(d.isiniciado);
            Assert.False(d.isfinalizado);

            // Changing only possuicar to "N" makes section 5 Completo, and that alone turns
            // isiniciado true.
            d.possuicar = "N";
            new DiagnosticoPadraoValidacaoService(d).ValidarGeral();
            Assert.Equal(SituacaoPreenchimentoDiagnosticoEnum.Completo, d.situacao_05);
            Assert.True(d.isiniciado);
            Assert.False(d.isfinalizado);
        }
    }
}
