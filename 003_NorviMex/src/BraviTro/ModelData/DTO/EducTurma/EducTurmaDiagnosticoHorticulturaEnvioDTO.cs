/*
 * Envelope for posting an educturmadiagnosticohorticultura record with an operation string. Its
 * hash text is the operation concatenated with the record's JSON; a null operacao adds nothing to
 * the text.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO.ApiDTO;
using GARSAREL.Framework.Util.Extensions;

namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoHorticulturaEnvioDTO : BaseGenericGeraHash
    {
        public string operacao { get; set; }
        public educturmadiagnosticohorticultura educturmadiagnosticohorticultura { get; set; }

        public override string ToHashText()
        {
            return operacao + educturmadiagnosticohorticultura.ToJson();
        }
    }
}
