/*
 * Client for the DiagnosticoGranjaPlusAvicultura resource and its
 * educturmadiagnosticogranjaplusavicultura records. Post sends a hashed generic envelope, Get
 * reads one record by educturmapessoapropriedadeid, and GetAll reads a list. Each call first
 * reloads the server and JWT token from Models.Config.
 */
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoGranjaPlusAviculturaRestfulService : GenericRest
    {
        public DiagnosticoGranjaPlusAviculturaRestfulService(string servidor)
            : base(servidor, "DiagnosticoGranjaPlusAvicultura")
        {

        }

        public async Task<EducTurmaDiagnosticoGenericRetornoDTO> Post(
            EducTurmaDiagnosticoGenericEnvioDTO<Models.educturmadiagnosticogranjaplusavicultura> envio)
        {
            
            // The envelope is hashed right before posting, once the caller has filled it.
            envio.GerarHash();
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            return await Post<EducTurmaDiagnosticoGenericRetornoDTO>("", envio);
        }
        
        public async Task<Models.educturmadiagnosticogranjaplusavicultura> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // The id is passed as a one-property anonymous object with an empty path, not as a
            // path segment.
            return await GetOneAsync<Models.educturmadiagnosticogranjaplusavicultura>("",
                new
                {
                    educturmapessoapropriedadeid
                });
        }
        
        public async Task<IList<Models.educturmadiagnosticogranjaplusavicultura>>
                GetAll()
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // "GetAll" is the relative path, and no parameter object is passed.
            return await GetOneAsync<List<Models.educturmadiagnosticogranjaplusavicultura>>(
                "GetAll",
                null);
        }

    }
}
