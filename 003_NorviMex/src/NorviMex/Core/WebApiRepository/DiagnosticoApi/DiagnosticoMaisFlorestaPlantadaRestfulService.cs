/*
 * Client for the DiagnosticoMaisFlorestaPlantada resource, exchanging
 * educturmadiagnosticomaisflorestaplantada records. Post sends a hashed generic envelope and
 * returns the generic diagnosis reply, Get reads the record for one educturmapessoapropriedadeid,
 * and GetAll reads a list. All three methods take the server and JWT token from Models.Config at
 * call time.
 */
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoMaisFlorestaPlantadaRestfulService : GenericRest
    {
        public DiagnosticoMaisFlorestaPlantadaRestfulService(string servidor)
            : base(servidor, "DiagnosticoMaisFlorestaPlantada")
        {

        }

        public async Task<EducTurmaDiagnosticoGenericRetornoDTO> Post(
            EducTurmaDiagnosticoGenericEnvioDTO<Models.educturmadiagnosticomaisflorestaplantada> envio)
        {
            
            // The envelope is hashed as the caller filled it, before the request.
            envio.GerarHash();
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            return await Post<EducTurmaDiagnosticoGenericRetornoDTO>("", envio);
        }
        
        public async Task<Models.educturmadiagnosticomaisflorestaplantada> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // No path segment; the id travels as a one-property anonymous object.
            return await GetOneAsync<Models.educturmadiagnosticomaisflorestaplantada>("",
                new
                {
                    educturmapessoapropriedadeid
                });
        }
        
        public async Task<IList<Models.educturmadiagnosticomaisflorestaplantada>>
                GetAll()
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // The "GetAll" sub-path is read with no parameter object.
            return await GetOneAsync<List<Models.educturmadiagnosticomaisflorestaplantada>>(
                "GetAll",
                null);
        }

    }
}
