/*
 * Pairs an operation string with an apiculture diagnosis for
 * DiagnosticoApiculturaRestfulService.Post. The hash text is the operation followed by the
 * diagnosis's JSON.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO.ApiDTO;
using GARSAREL.Framework.Util.Extensions;

namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoApiculturaEnvioDTO : BaseGenericGeraHash
    {
        public string operacao { get; set; }
        public educturmadiagnosticoapicultura diagnostico { get; set; }

        public override string ToHashText()
        {
            return operacao + diagnostico.ToJson();
        }
    }
}
