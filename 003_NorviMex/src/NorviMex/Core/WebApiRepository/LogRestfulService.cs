/*
 * Posts log entries to the "log/" route, either one hashed entry through Post or a batch through
 * PostLista. Both calls take the server and token from Config.
 */
using NorviMex.Core.Models;
using BraviTro.ModelData.DTO;
using GARSAREL.Framework.Util.Util;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository
{
    public class LogRestfulService : GenericRest
    {
        public LogRestfulService(String uri) : base(uri, "log/") { }

        public async Task Post(LogEnvioDTO envio)
        {
            //Gerar o Hash
            envio.GerarHash();

            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);
            // The reply is read as Object and not used, so callers get no result back.
            var ret = await base.Post<Object>("", envio);
        }

        public async Task PostLista(IEnumerable<LogEnvioDTO> listaenvio)
        {
            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);
            // Unlike Post, PostLista does not call GerarHash on any entry before sending the
            // batch.
            var ret = await base.Post<Object>("PostLista", listaenvio);
        }
    }
}
