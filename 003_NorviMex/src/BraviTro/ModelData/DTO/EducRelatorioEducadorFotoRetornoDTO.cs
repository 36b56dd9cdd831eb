/*
 * Answers a photo upload with its key and a success flag that defaults to true; the hash text is
 * the key then the flag, as in "abcTrue".
 */
using NorviMex.Core.Models.DTO.ApiDTO;

namespace BraviTro.ModelData.DTO
{
    public class EducRelatorioEducadorFotoRetornoDTO: BaseGenericGeraHash
    {

        public bool IsSucesso { get; set; } = true;
        public string chave { get; set; }  
        public override string ToHashText()
        {            
            return chave + IsSucesso;
        }
    }
}
