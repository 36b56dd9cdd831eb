/*
 * Client for the DiagnosticoApicultura route, with three calls: post a hashed
 * EducTurmaDiagnosticoApiculturaEnvioDTO, get one diagnosis by educturmapessoapropriedadeid, and
 * get the full list. Every call reassigns Servidor from Config.Servidor and sets Config.JwtToken
 * as the token just before its request, so the current Config values apply each time.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO.ApiDTO;
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Models;
using GARSAREL.Framework.Util.Util;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoApiculturaRestfulService : GenericRest
    {
        public DiagnosticoApiculturaRestfulService(string servidor) : base(servidor, "DiagnosticoApicultura") { }

        /// <summary>
        /// Método para realizar o post dos dados
        /// </summary>
        /// <param name="envio"></param>
        /// <returns></returns>
        public async Task<EducTurmaDiagnosticoApiculturaRetornoDTO> Post(EducTurmaDiagnosticoApiculturaEnvioDTO envio)
        {
            //Gerar o Hash
            envio.GerarHash();

            // The envelope is hashed at the top of Post, before it is sent, so later edits to it
            // are not reflected in the hash.
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);
            return await base.Post<EducTurmaDiagnosticoApiculturaRetornoDTO>("", envio);
        }

        /// <summary>
        /// Método para realizar o get dos dados
        /// </summary>
        /// <param name="educturmapessoapropriedadeid"></param>
        /// <returns></returns>
        public async Task<educturmadiagnosticoapicultura> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);

            // The property name in the anonymous object is taken from the parameter, so renaming
            // the parameter changes the name sent with the request.
            var ret = await GetOneAsync<educturmadiagnosticoapicultura>("", new { educturmapessoapropriedadeid });

            return ret;
        }

        public async Task<IList<educturmadiagnosticoapicultura>> GetAll()
        {
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);

            // The list is fetched through GetOneAsync with the "GetAll" route and null parameters,
            // deserialized as a List and returned as IList.
            var ret = await GetOneAsync<List<educturmadiagnosticoapicultura>>("GetAll", null);
            return ret;

        }
    }
}
