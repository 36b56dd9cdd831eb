/*
 * Login request posted by UsuarioRestfulService.Post. It is also built inside GetToken with only
 * login and senha filled.
 */
using NorviMex.Core.Models.DTO.ApiDTO;

namespace BraviTro.ModelData.DTO
{
    public class UsuarioLoginEnvioDTO : BaseGenericGeraHash
    {
        public string login { get; set; }
        public string senha { get; set; }
        public string build { get; set; }
        public string versao { get; set; }
        public string identificacao { get; set; }
        public string tokenDeMensagem { get; set; }

        /// <summary>
        /// Método para gerar um hash
        /// </summary>
        /// <returns></returns>
        public override string ToHashText()
        {
            // This is plain string concatenation with no separators, and null fields contribute
            // nothing. GetToken's request therefore hashes as login immediately followed by senha.
            return this.login + this.senha + this.build + this.versao + this.identificacao + this.tokenDeMensagem;
        }
    }
}
