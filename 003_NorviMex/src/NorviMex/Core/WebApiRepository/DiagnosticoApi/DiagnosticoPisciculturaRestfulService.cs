/*
 * Talks to the DiagnosticoPiscicultura resource for educturmadiagnosticopiscicultura records. Post
 * hashes and sends a generic envelope and returns the generic diagnosis reply, Get fetches one
 * record by educturmapessoapropriedadeid, and GetAll fetches a list. The server and JWT token come
 * from Models.Config on every call.
 */
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoPisciculturaRestfulService : GenericRest
    {
        public DiagnosticoPisciculturaRestfulService(string servidor)
            : base(servidor, "DiagnosticoPiscicultura")
        {

        }

        public async Task<EducTurmaDiagnosticoGenericRetornoDTO> Post(
            EducTurmaDiagnosticoGenericEnvioDTO<Models.educturmadiagnosticopiscicultura> envio)
        {
            
            // The envelope is hashed right before the request, after the caller has filled it.
            envio.GerarHash();
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            return await Post<EducTurmaDiagnosticoGenericRetornoDTO>("", envio);
        }
        
        public async Task<Models.educturmadiagnosticopiscicultura> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // The id is passed as a one-property anonymous object rather than a path segment.
            return await GetOneAsync<Models.educturmadiagnosticopiscicultura>("",
                new
                {
                    educturmapessoapropriedadeid
                });
        }
        
        public async Task<IList<Models.educturmadiagnosticopiscicultura>>
                GetAll()
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // The "GetAll" path is called without parameters, and the reply is read as a list.
            return await GetOneAsync<List<Models.educturmadiagnosticopiscicultura>>(
                "GetAll",
                null);
        }

    }
}
