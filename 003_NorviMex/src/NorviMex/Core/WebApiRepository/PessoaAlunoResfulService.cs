/*
 * Client for the PessoaAlunoResfulService route "PessoaAluno". It hashes a PessoaAlunoEnvioDTO,
 * sets the server and token from Config, posts the envelope and returns the reply with its ids and
 * sync flag.
 */
using NorviMex.Core.Models;
using BraviTro.ModelData.DTO.Pessoa;
using GARSAREL.Framework.Util.Util;
using System;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository
{
    public class PessoaAlunoResfulService : GenericRest
    {
        public PessoaAlunoResfulService(String uri) : base(uri, "PessoaAluno") { }

        public async Task<PessoaAlunoRetornoDTO> Post(PessoaAlunoEnvioDTO envio)
        {
            //Gerar o Hash
            envio.GerarHash();

            Servidor = Config.Servidor;
            SetToken(Config.JwtToken);
            return await base.Post<PessoaAlunoRetornoDTO>("", envio);
        }
    }
}
