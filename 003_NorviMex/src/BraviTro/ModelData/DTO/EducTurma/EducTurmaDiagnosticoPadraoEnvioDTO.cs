/*
 * Envelope pairing an operation string with an educturmadiagnostico record. The hash text is the
 * operation followed by the record's JSON, so both together determine it.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO.ApiDTO;
using GARSAREL.Framework.Util.Extensions;

namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoPadraoEnvioDTO : BaseGenericGeraHash
    {
        public string operacao { get; set; }
        public educturmadiagnostico educturmadiagnostico { get; set; }

        public override string ToHashText()
        {
            return operacao + educturmadiagnostico.ToJson();
        }
    }
}
