/*
 * API payload that pairs a WhatsApp number with an id.
 */
namespace NorviMex.Core.Models.DTO.ApiDTO.Pessoa
{
    public class NumeroWhatsappEnvioDTO : BaseGenericGeraHash
    {
        public string whatsapp { get; set; }

        public int educturmapessoapropriedadeid { get; set; }

        public override string ToHashText()
        {
            // The two parts are joined with no separator, so whatsapp "551" with id 2 and whatsapp
            // "55" with id 12 both give "5512".
            return whatsapp + educturmapessoapropriedadeid.ToString();
        }
    }
}
