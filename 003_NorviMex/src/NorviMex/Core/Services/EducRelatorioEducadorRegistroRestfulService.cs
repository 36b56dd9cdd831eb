/*
 * Posts a hashed registro DTO to the EducRelatorioEducadorRegistro resource with the server and
 * JWT token from Models.Config, and returns the server's typed reply.
 */
using BraviTro.ModelData.DTO;
using GARSAREL.Framework.Util.Util;
using System.Threading.Tasks;

namespace NorviMex.Core.Services
{
    public class EducRelatorioEducadorRegistroRestfulService : GenericRest
    {
        public EducRelatorioEducadorRegistroRestfulService(string uri) : base(uri, $"EducRelatorioEducadorRegistro")
        {
        }

        public async Task<EducRelatorioEducadorRegistroRetornoDTO> Post(EducRelatorioEducadorRegistroEnvioDTO envio)
        {
            envio.GerarHash();
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);
            // Exceptions from the request reach the caller, because nothing is caught in this
            // method.
            return await Post<EducRelatorioEducadorRegistroRetornoDTO>("", envio);
        }
    }
}
