/*
 * Login reply holding user and person ids, display data, the authentication and token-expiry
 * times, and the token; it can also produce hash text.
 */
using NorviMex.Core.Models.DTO.ApiDTO;
using System;

namespace BraviTro.ModelData.DTO
{
    public class UsuarioLoginRetornoDTO : BaseGenericGeraHash
    {
        /// <summary>
        /// UsuarioRestfulService.Post treats a usuarioid of 0 as not logged in.
        /// </summary>
        public int usuarioid { get; set; }
        public int pessoaid { get; set; }
        public string nome { get; set; }
        public string login { get; set; }
        public DateTime DataAutenticacao { get; set; }
        public DateTime DataExpiracaoToken { get; set; }
        public string tipo { get; set; }
        public string sexo { get; set; }
        public string Token { get; set; }

        /// <summary>
        /// Método para gerar um hash
        /// </summary>
        /// <returns></returns>
        public override string ToHashText()
        {
            // Both dates are cut to ddMMyyyy, so the time of day is not part of the text: two
            // replies that differ only in hour or minute give the same text. The fields are joined
            // with no separator, with Token last.
            return $"{this.usuarioid}" +
                            $"{this.pessoaid}" +
                            $"{this.nome}" +
                            $"{this.login}" +
                            $"{this.DataAutenticacao:ddMMyyyy}" +
                            $"{this.DataExpiracaoToken:ddMMyyyy}" +
                            $"{this.tipo}" +
                            $"{this.sexo}" +
                            $"{this.Token}";
        }
    }
}
