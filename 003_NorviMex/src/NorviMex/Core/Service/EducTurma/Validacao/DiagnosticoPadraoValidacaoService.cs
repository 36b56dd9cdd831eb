/*
 * Validates an educturmadiagnostico entity screen by screen. The constructor evaluates six screens
 * through private Validar methods and stores each ValidaTela result in the entity's situacao
 * fields, including situacao_0305 for the activity checklist placed between screens 03 and 04.
 * PreenchimentosGeral reads the stored statuses back in that same order. Because the checks are
 * private and run only in the constructor, re-validating after edits requires a new instance.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using System;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    public class DiagnosticoPadraoValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnostico>
    {
        public DiagnosticoPadraoValidacaoService(educturmadiagnostico educturmadiagnostico) : base(educturmadiagnostico)
        {
            Diagnostico.situacao_01 = ValidaTela(Validar01());
            Diagnostico.situacao_02 = ValidaTela(Validar02());
            Diagnostico.situacao_03 = ValidaTela(Validar03());
            Diagnostico.situacao_0305 = ValidaTela(Validar0305());
            Diagnostico.situacao_04 = ValidaTela(Validar04());
            Diagnostico.situacao_05 = ValidaTela(Validar05());
        }

        /// <summary>
        /// A possuicar of "N" or the empty string means no numerocar is needed. Any other value,
        /// null included, requires numerocar to be non-null. Example: possuicar null and numerocar
        /// null gives false.
        /// </summary>
        private bool[] Validar05()
        {
            return new bool[]
            {
                Diagnostico.possuicar == "N" || Diagnostico.possuicar == "" || Diagnostico.numerocar != null
            };
        }

        /// <summary>
        /// The first three flags are conditional: only the exact text "N" skips the follow-up, so
        /// "n" or null still require non-empty text. The last four answers must always be non-empty
        /// strings.
        /// </summary>
        private bool[] Validar04()
        {
            return new bool[]
            {
                Diagnostico.maodeobracontratada == "N" || !String.IsNullOrEmpty(Diagnostico.maodeobraquantas),
                Diagnostico.maodeobrafamiliar == "N" || !String.IsNullOrEmpty(Diagnostico.maodeobrafamiliarquantas),
                Diagnostico.funcionariocapacitacao == "N" || !String.IsNullOrEmpty(Diagnostico.qualinstituicao),
                !String.IsNullOrEmpty(Diagnostico.tipiodeassistenciatecnica),
                !String.IsNullOrEmpty(Diagnostico.assistenciatecnicaqual),
                !String.IsNullOrEmpty(Diagnostico.integradogrupoorganizado),
                !String.IsNullOrEmpty(Diagnostico.provenientedapropriedade)
            };
        }

        /// <summary>
        /// Thirteen presence flags, one per activity field. Each must be non-null; its value is not
        /// examined.
        /// </summary>
        private bool[] Validar0305()
        {
            return new bool[]
            {
                Diagnostico.atividadecorte != null,
                Diagnostico.atividadesuinos != null,
                Diagnostico.atividadeovinos != null,
                Diagnostico.atividadebubalinos != null,
                Diagnostico.atividadelite != null,
                Diagnostico.atividadefloresta != null,
                Diagnostico.atividadegraos != null,
                Diagnostico.atividadehortifruti != null,
                Diagnostico.atividadepiscicultura != null,
                Diagnostico.atividadeapicultura != null,
                Diagnostico.atividadecanaacucar != null,
                Diagnostico.atividadeavicultura != null,
                Diagnostico.atividadeolericultura != null
            };
        }

        /// <summary>
        /// Checks for a null entity before testing the field. Any value of
        /// tamanhopropriedadeabsoluto, including zero, passes.
        /// </summary>
        private bool[] Validar03()
        {
            return new bool[]
            {
                Diagnostico != null && Diagnostico.tamanhopropriedadeabsoluto.HasValue,
            };
        }

        /// <summary>
        /// residenciadoprodutor must have a value. When it equals 1, frequenciavisitapropriedade is
        /// not needed. Example: with 2, or with null, the second flag needs
        /// frequenciavisitapropriedade to have a value. With null, the first flag is also false.
        /// </summary>
        private bool[] Validar02()
        {
            return new bool[]
            {
                Diagnostico.residenciadoprodutor.HasValue,
                Diagnostico.residenciadoprodutor == 1  || Diagnostico.frequenciavisitapropriedade.HasValue,
                Diagnostico.tempoexecutaatividaderural != null,
                Diagnostico.origempropriedade != null
            };
        }

        /// <summary>
        /// Dados da entrevistado
        /// </summary>
        private bool[] Validar01()
        {
            // datadiagnostico and origemprodutor must have values, and distanciamunicipio must be
            // non-empty text. conhecimentoinformatica and rotaacesso only need to be non-null.
            return new bool[]
            {
                Diagnostico.datadiagnostico.HasValue,
                Diagnostico.origemprodutor.HasValue,
                Diagnostico.conhecimentoinformatica != null,
                !String.IsNullOrEmpty(Diagnostico.distanciamunicipio),
                Diagnostico.rotaacesso != null
            };
        }

        public override bool[] PreenchimentosGeral()
        {
            return new bool[]
            {
                this.Diagnostico.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                this.Diagnostico.situacao_02 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                this.Diagnostico.situacao_03 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                this.Diagnostico.situacao_0305 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                this.Diagnostico.situacao_04 == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                this.Diagnostico.situacao_05 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            };
        }
    }
}
