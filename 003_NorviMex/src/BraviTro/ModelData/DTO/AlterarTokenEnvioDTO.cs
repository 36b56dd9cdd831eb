/*
 * Carries an identification and a message token, and hashes their plain concatenation in that
 * order.
 */
using NorviMex.Core.Models.DTO.ApiDTO;

namespace BraviTro.ModelData.DTO
{
    public class AlterarTokenEnvioDTO : BaseGenericGeraHash
    {                
        public string identificacao { get; set; }
        public string tokenDeMensagem { get; set; }        

        public override string ToHashText()
        {
            return identificacao + tokenDeMensagem;
        }
    }
}
