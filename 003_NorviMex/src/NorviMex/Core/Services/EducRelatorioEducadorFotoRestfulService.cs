/*
 * Sends a photo and its DTO to the EducRelatorioEducadorFoto resource, using the server and JWT
 * token held in Models.Config. Any failure is turned into an unsuccessful result instead of an
 * exception.
 */
using BraviTro.ModelData.DTO;
using GARSAREL.Framework.Util.Util;
using System;
using System.Threading.Tasks;

namespace NorviMex.Core.Services
{
    public class EducRelatorioEducadorFotoRestfulService : GenericRest
    {
        public EducRelatorioEducadorFotoRestfulService(string uri) : base(uri,  "EducRelatorioEducadorFoto/")
        {
        }
        
        public async Task<EducRelatorioEducadorFotoRetornoDTO> Post(EducRelatorioEducadorFotoEnvioDTO data, string caminhofoto)
        {
            try
            {
                data.GerarHash();
                Servidor = Models.Config.Servidor;
                SetToken(Models.Config.JwtToken);
                // Empty relative path; the file at caminhofoto goes with the field name "foto",
                // and data.nome and the DTO are the remaining arguments.
                return await Post<EducRelatorioEducadorFotoRetornoDTO>("", caminhofoto, "foto", data.nome, data);
            }
            catch (Exception)
            {
                // Any exception, from hashing or from the request, ends here, and callers see only
                // IsSucesso false with no error detail.
                return new EducRelatorioEducadorFotoRetornoDTO
                {
                    IsSucesso = false
                };
            }
        }
    }
}
