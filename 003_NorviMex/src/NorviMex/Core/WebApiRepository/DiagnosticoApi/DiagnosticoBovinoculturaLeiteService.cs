/*
 * Client whose route is "DiagnosticoLeite", which differs from the class name. Post hashes and
 * sends an EducTurmaDiagnosticoLeiteEnvioDTO, GetAll fetches every educturmadiagnosticoleite
 * record, and Get fetches the one for an educturmapessoapropriedadeid. Each call sets Servidor
 * from Config.Servidor and the token from Config.JwtToken right before its request.
 */
using NorviMex.Core.Models;
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoBovinoculturaLeiteService : GenericRest
    {

        public DiagnosticoBovinoculturaLeiteService(string servidor) : base(servidor, "DiagnosticoLeite") { }

        /// <summary>
        /// Método para realizar o post
        /// </summary>
        /// <param name="envio"></param>
        /// <returns></returns>
        public async Task<EducTurmaDiagnosticoLeiteRetornoDTO> Post(EducTurmaDiagnosticoLeiteEnvioDTO envio)
        {
            //Gerar o Hash
            envio.GerarHash();

            // Hashing happens first, so the envelope must be complete before Post is called.
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);
            return await base.Post<EducTurmaDiagnosticoLeiteRetornoDTO>("", envio);
        }

        /// <summary>
        /// Método para realizar o GetAll
        /// </summary>
        /// <returns></returns>
        public async Task<IList<educturmadiagnosticoleite>> GetAll()
        {
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);

            // The list endpoint is reached through GetOneAsync with the "GetAll" route and no
            // parameters.
            var ret = await GetOneAsync<List<educturmadiagnosticoleite>>("GetAll", null);
            return ret;
        }

        /// <summary>
        /// Método para realizar o get
        /// </summary>
        /// <param name="educturmapessoapropriedadeid"></param>
        /// <returns></returns>
        public async Task<educturmadiagnosticoleite> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);

            // The property name in the anonymous object comes from the parameter, so renaming the
            // parameter changes what is sent.
            var ret = await GetOneAsync<educturmadiagnosticoleite>("", new { educturmapessoapropriedadeid });

            return ret;
        }
    }
}
