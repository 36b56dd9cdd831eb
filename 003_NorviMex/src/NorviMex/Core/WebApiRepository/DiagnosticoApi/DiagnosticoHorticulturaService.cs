/*
 * Talks to the DiagnosticoHorticultura resource. Post uses horticulture-specific envio and retorno
 * DTOs rather than the generic envelope, while Get and GetAll read
 * educturmadiagnosticohorticultura records, one by educturmapessoapropriedadeid or all as a list.
 * Each method sets the server and JWT token from Models.Config before its request.
 */
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoHorticulturaService : GenericRest
    {
        public DiagnosticoHorticulturaService(string servidor)
            : base(servidor, "DiagnosticoHorticultura")
        {

        }

        public async Task<EducTurmaDiagnosticoHorticulturaRetornoDTO> Post(
            EducTurmaDiagnosticoHorticulturaEnvioDTO envio)
        {
            
            // The envio is hashed before the server, token and request are set up.
            envio.GerarHash();
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            return await Post<EducTurmaDiagnosticoHorticulturaRetornoDTO>("", envio);
        }
        
        public async Task<Models.educturmadiagnosticohorticultura> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // The single filter value goes as an anonymous object instead of being appended to the
            // path.
            return await GetOneAsync<Models.educturmadiagnosticohorticultura>("",
                new
                {
                    educturmapessoapropriedadeid
                });
        }
        
        public async Task<IList<Models.educturmadiagnosticohorticultura>>
                GetAll()
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // Reads the "GetAll" path with no arguments and deserializes a list.
            return await GetOneAsync<List<Models.educturmadiagnosticohorticultura>>(
                "GetAll",
                null);
        }

    }
}
