/*
 * Envelope sent by DiagnosticoBovinoculturaLeiteService.Post: an operation string plus an
 * educturmadiagnosticoleite record, hashed as the operation followed by the record's JSON.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO.ApiDTO;
using GARSAREL.Framework.Util.Extensions;

namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoLeiteEnvioDTO : BaseGenericGeraHash
    {
        public string operacao { get; set; }
        public educturmadiagnosticoleite educturmadiagnosticoleite { get; set; }

        public override string ToHashText()
        {
            return operacao + educturmadiagnosticoleite.ToJson();
        }
    }
}
