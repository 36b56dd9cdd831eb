/*
 * Uploads a backup as a multipart POST to the "backup" resource. The request carries the hashed
 * DTO as JSON and a zip file read from a local path.
 */
using BraviTro.ModelData.DTO;
using Flurl.Http.Content;
using GARSAREL.Framework.Util.Extensions;
using GARSAREL.Framework.Util.Util;
using System;
using System.Threading.Tasks;

namespace NorviMex.Core.Services
{
    public class BackupRestfulService : GenericRest
    {
        public BackupRestfulService(string uri) : base(uri, "backup")
        {
        }

        public async Task<object> BackupRegistro(BackupRegistrosEnvioDTO envio, string arquivoBackup)
        {
            envio.GerarHash();
            Servidor = Models.Config.Servidor;

            // GerarHash has already run, so ToJson inside this content callback serializes the
            // hashed DTO under "str" and attaches the file at arquivoBackup as "arquivozip".
            return await Post<object>("", c =>
            {
                c.AddString("str", envio.ToJson())
                    .AddFile("arquivozip", arquivoBackup);
            });
        }
    }
}
