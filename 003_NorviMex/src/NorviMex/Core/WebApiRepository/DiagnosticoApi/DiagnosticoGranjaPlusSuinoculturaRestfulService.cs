/*
 * Wraps the DiagnosticoGranjaPlusSuinocultura endpoint for
 * educturmadiagnosticogranjaplussuinocultura data. Post uploads a hashed generic envelope and
 * returns the generic diagnosis reply, Get fetches one record for an educturmapessoapropriedadeid,
 * and GetAll fetches a list. The server and JWT token are copied from Models.Config at the start
 * of every call.
 */
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoGranjaPlusSuinoculturaRestfulService : GenericRest
    {
        public DiagnosticoGranjaPlusSuinoculturaRestfulService(string servidor)
            : base(servidor, "DiagnosticoGranjaPlusSuinocultura")
        {

        }

        public async Task<EducTurmaDiagnosticoGenericRetornoDTO> Post(
            EducTurmaDiagnosticoGenericEnvioDTO<Models.educturmadiagnosticogranjaplussuinocultura> envio)
        {
            
            // Hashing comes first, so it works on the envelope as the caller left it.
            envio.GerarHash();
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            return await Post<EducTurmaDiagnosticoGenericRetornoDTO>("", envio);
        }
        
        public async Task<Models.educturmadiagnosticogranjaplussuinocultura> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // Empty path, with the id sent as an anonymous object named
            // educturmapessoapropriedadeid.
            return await GetOneAsync<Models.educturmadiagnosticogranjaplussuinocultura>("",
                new
                {
                    educturmapessoapropriedadeid
                });
        }
        
        public async Task<IList<Models.educturmadiagnosticogranjaplussuinocultura>>
                GetAll()
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // Calls the "GetAll" sub-path without a parameter object and expects a list.
            return await GetOneAsync<List<Models.educturmadiagnosticogranjaplussuinocultura>>(
                "GetAll",
                null);
        }

    }
}
