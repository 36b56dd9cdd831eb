/*
 * Client for the DiagnosticoAgroindustria route: it posts a hashed generic diagnosis envelope,
 * fetches one diagnosis by educturmapessoapropriedadeid, and fetches all of them. Each call first
 * assigns Config.Servidor to Servidor and sets the token from Config.JwtToken, so changes made to
 * Config after construction are picked up on the next call.
 */
using NorviMex.Core.Models;
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoAgroindustriaRestfulService : GenericRest
    {
        public DiagnosticoAgroindustriaRestfulService(string servidor) : base(servidor, "DiagnosticoAgroindustria") { }

        /// <summary>
        /// Método para realizar o post dos dados
        /// </summary>
        /// <param name="envio"></param>
        /// <returns></returns>
        public async Task<EducTurmaDiagnosticoGenericRetornoDTO> Post(EducTurmaDiagnosticoGenericEnvioDTO<educturmadiagnosticoagroindustria> envio)
        {
            //Gerar o Hash
            envio.GerarHash();

            // GerarHash has already run above, before the server and token are set and the request
            // is sent, so the envelope must be fully filled before Post is called.
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);
            return await base.Post<EducTurmaDiagnosticoGenericRetornoDTO>("", envio);
        }

        public async Task<educturmadiagnosticoagroindustria> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);

            // The anonymous object's property name comes from the parameter name, so renaming the
            // parameter changes the property name that is sent.
            var ret = await GetOneAsync<educturmadiagnosticoagroindustria>("", new { educturmapessoapropriedadeid });

            return ret;
        }

        public async Task<IList<educturmadiagnosticoagroindustria>> GetAll()
        {
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);

            // GetAll reuses GetOneAsync with a list type and the "GetAll" route, passing no
            // parameters.
            var ret = await GetOneAsync<List<educturmadiagnosticoagroindustria>>("GetAll",null);
            return ret;
        }
    }
}
