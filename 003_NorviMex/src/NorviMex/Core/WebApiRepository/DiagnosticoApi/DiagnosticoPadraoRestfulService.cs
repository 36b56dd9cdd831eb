/*
 * Client for the DiagnosticoPadrao resource, working with plain educturmadiagnostico records. Post
 * sends the Padrao-specific envio DTO after hashing it, Get reads one record by
 * educturmapessoapropriedadeid, and GetAll reads a list. Every method reloads the server and JWT
 * token from Models.Config before its request.
 */
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoPadraoRestfulService : GenericRest
    {
        public DiagnosticoPadraoRestfulService(string servidor)
            : base(servidor, "DiagnosticoPadrao")
        {

        }

        public async Task<EducTurmaDiagnosticoPadraoRetornoDTO> Post(
            EducTurmaDiagnosticoPadraoEnvioDTO envio)
        {
            
            // The DTO is hashed before the post goes out.
            envio.GerarHash();
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            return await Post<EducTurmaDiagnosticoPadraoRetornoDTO>("", envio);
        }
        
        public async Task<Models.educturmadiagnostico> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // Empty path, with the id carried in an anonymous object.
            return await GetOneAsync<Models.educturmadiagnostico>("",
                new
                {
                    educturmapessoapropriedadeid
                });
        }
        
        public async Task<IList<Models.educturmadiagnostico>>
                GetAll()
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // Reads "GetAll" with no parameter object.
            return await GetOneAsync<List<Models.educturmadiagnostico>>(
                "GetAll",
                null);
        }

    }
}
