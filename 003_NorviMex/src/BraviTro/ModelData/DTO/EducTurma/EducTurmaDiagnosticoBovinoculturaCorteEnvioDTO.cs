/*
 * Pairs an operation string with an educturmadiagnosticobovinoculturacorte record for
 * DiagnosticoBovinoculturaCorteRestfulService.Post. The hash text is the operation followed by the
 * record's JSON, so any change to the record alters it.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO.ApiDTO;
using GARSAREL.Framework.Util.Extensions;

namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoBovinoculturaCorteEnvioDTO : BaseGenericGeraHash
    {
        public string operacao { get; set; }
        public educturmadiagnosticobovinoculturacorte educturmadiagnosticobovinoculturacorte { get; set; }

        public override string ToHashText()
        {
            return operacao + educturmadiagnosticobovinoculturacorte.ToJson();
        }
    }
}
