/*
 * Reads from and writes to the "eventos" resource. Both methods reload the server and JWT token
 * from Models.Config on every call, so a configuration change applies to the next request.
 */
using BraviTro.ModelData.DTO;
using GARSAREL.Framework.Util.Util;
using System.Threading.Tasks;

namespace NorviMex.Core.Services
{
    public class EventosRestfulService : GenericRest
    {
        public EventosRestfulService(string uri) : base(uri, "eventos")
        {
        }

        public async Task<AtualizacaoRetornoDTO> Get()
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // Reads the resource root and maps the reply to AtualizacaoRetornoDTO.
            return await GetOneAsync<AtualizacaoRetornoDTO>("");
        }

        public async Task Put(Models.DTO.ApiDTO.Pessoa.NumeroWhatsappEnvioDTO evento)
        {
            evento.GerarHash();
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // The reply is read as object and discarded, so this method returns no data.
            await Put<object>("", evento);
        }
    }
}
