/*
 * Client for the "usuario/" route, covering login, token request and token change. Post and
 * GetToken send no JWT, while Put sets Config.JwtToken first; Post also records in IsLogado
 * whether the reply holds a nonzero usuarioid.
 */
using NorviMex.Core.Models;
using BraviTro.ModelData.DTO;
using GARSAREL.Framework.Util.Util;
using System;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository
{
    public class UsuarioRestfulService : GenericRest
    {
        public UsuarioRestfulService(String uri) : base(uri, "usuario/") { }

        /// <summary>
        /// Only Post sets this flag; GetToken and Put leave it unchanged.
        /// </summary>
        public bool IsLogado { get; set; }

        public async Task<UsuarioLoginRetornoDTO> Post(UsuarioLoginEnvioDTO envio)
        {
            //Gerar o Hash
            envio.GerarHash();

            Servidor = Config.Servidor;
            // A null reply or a usuarioid of 0 leaves IsLogado false, while a reply with usuarioid
            // 12, for example, sets it true.
            var ret = await base.Post<UsuarioLoginRetornoDTO>("", envio);

            //Define se o usuário está logado
            IsLogado = ret != null && ret.usuarioid != 0;

            return ret;
        }

        public async Task<UsuarioLoginRetornoDTO> GetToken(string login, string senha)
        {
            Servidor = Config.Servidor;
            // Only login and senha are filled, so build, versao, identificacao and tokenDeMensagem
            // stay null and add nothing to the hash text.
            var env = new UsuarioLoginEnvioDTO()
            {
                login = login,
                senha = senha,
            };
            env.GerarHash();

            Servidor = Config.Servidor;
            return await base.Post<UsuarioLoginRetornoDTO>("GetToken", env);
        }


        public async Task<bool> Put(AlterarTokenEnvioDTO envio)
        {
            //Gerar o Hash
            envio.GerarHash();

            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);
            // Put uses the JWT from Config and returns the server's bool reply.
            return await base.Put<bool>("", envio);
        }
    }
}
