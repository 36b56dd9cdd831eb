/*
 * Client for the DiagnosticoBovinoculturaCorte route. Post hashes an
 * EducTurmaDiagnosticoBovinoculturaCorteEnvioDTO and sends it, GetAll returns every
 * educturmadiagnosticobovinoculturacorte record, and Get returns the one for an
 * educturmapessoapropriedadeid. Before each request the method copies Config.Servidor into
 * Servidor and sets the JWT from Config.JwtToken, so no call relies on state left by an earlier
 * one.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO.ApiDTO;
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util.Models;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.DiagnosticoApi
{
    public class DiagnosticoBovinoculturaCorteRestfulService : GenericRest
    {
        public DiagnosticoBovinoculturaCorteRestfulService(string servidor) : base(servidor, "DiagnosticoBovinoculturaCorte") { }

        /// <summary>
        /// Método para Enviar a requisição
        /// </summary>
        /// <param name="envio"></param>
        /// <returns></returns>
        public async Task<EducTurmaDiagnosticoBovinoculturaCorteRetornoDTO> Post(EducTurmaDiagnosticoBovinoculturaCorteEnvioDTO envio)
        {
            //Gerar o Hash
            envio.GerarHash();

            // GerarHash has just run, so the hash reflects the envelope's contents as they were at
            // the moment Post was called.
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);
            return await base.Post<EducTurmaDiagnosticoBovinoculturaCorteRetornoDTO>("", envio);


        }

        /// <summary>
        /// Método para realizar o GetAll
        /// </summary>
        /// <returns></returns>
        public async Task<IList<educturmadiagnosticobovinoculturacorte>> GetAll()
        {
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);

            // GetAll goes through GetOneAsync, with the "GetAll" route, no parameters and a List
            // target type.
            var ret = await GetOneAsync<List<educturmadiagnosticobovinoculturacorte>>("GetAll", null);
            return ret;


        }

        /// <summary>
        /// Método para realizar o GET
        /// </summary>
        /// <param name="educturmapessoapropriedadeid"></param>
        /// <returns></returns>
        public async Task<educturmadiagnosticobovinoculturacorte> Get(int educturmapessoapropriedadeid)
        {
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);

           // The anonymous object's property name is the parameter name, so renaming the parameter
           // renames what is sent.
           var ret = await GetOneAsync<educturmadiagnosticobovinoculturacorte>("", new { educturmapessoapropriedadeid });

            return ret;
        }
    }
}
