/*
 * Generic diagnosis envelope: any diagnosis type T plus an operation string, hashed as the
 * operation followed by T's JSON.
 */
using NorviMex.Core.Models.DTO.ApiDTO;
using GARSAREL.Framework.Util.Extensions;

namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoGenericEnvioDTO<T> : BaseGenericGeraHash
    {
        public string operacao { get; set; }
        public T diagnostico { get; set; }

        public override string ToHashText()
        {
            return operacao + diagnostico.ToJson();
        }
    }
}
