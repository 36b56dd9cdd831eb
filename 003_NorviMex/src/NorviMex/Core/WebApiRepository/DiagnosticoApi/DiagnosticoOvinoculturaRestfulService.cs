/*
 * Wraps the DiagnosticoOvinocultura resource for educturmadiagnosticoovinocultura records. Post
 * hashes and sends a generic envelope, Get fetches the record tied to one
 * educturmapessoapropriedadeid, and GetAll fetches a list. Each call refreshes the server and JWT
 * token from Models.Config before sending.
 */
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoOvinoculturaRestfulService : GenericRest
    {
        public DiagnosticoOvinoculturaRestfulService(string servidor)
            : base(servidor, "DiagnosticoOvinocultura")
        {

        }

        public async Task<EducTurmaDiagnosticoGenericRetornoDTO> Post(
            EducTurmaDiagnosticoGenericEnvioDTO<Models.educturmadiagnosticoovinocultura> envio)
        {
            
            // Hashing runs first, on the envelope exactly as passed in.
            envio.GerarHash();
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            return await Post<EducTurmaDiagnosticoGenericRetornoDTO>("", envio);
        }
        
        public async Task<Models.educturmadiagnosticoovinocultura> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // The id is handed over as an anonymous object with an empty relative path.
            return await GetOneAsync<Models.educturmadiagnosticoovinocultura>("",
                new
                {
                    educturmapessoapropriedadeid
                });
        }
        
        public async Task<IList<Models.educturmadiagnosticoovinocultura>>
                GetAll()
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // Uses the "GetAll" path and no parameters, and reads the reply as a list.
            return await GetOneAsync<List<Models.educturmadiagnosticoovinocultura>>(
                "GetAll",
                null);
        }

    }
}
