/*
 * Client for the Acompanhamento/AcompanhamentoBovinoculturaCorte resource: two reads return lists
 * of educateracompanhamentomaisinovacao, and a post of the view model returns an int. Every call
 * reloads the server and JWT token from Models.Config first.
 */
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using NorviMex.Core.Models.ViewModel.AcompanhamentoViewModel.BovinoculturaCorteViewModel;
using GARSAREL.Framework.Util.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Core.WebApiRepository.AcompanhamentoApi
{
    public class 
        AcompanhamentoBovinoculturaCorteRestfulService : GenericRest
    {
        public AcompanhamentoBovinoculturaCorteRestfulService(string uri)
            : base(uri, "Acompanhamento/AcompanhamentoBovinoculturaCorte")
        {

        }

        public async Task<IList<educateracompanhamentomaisinovacao>> Get()
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // No path and no parameters, so this reads the resource root.
            return await GetOneAsync<List<educateracompanhamentomaisinovacao>>("",
                null);
        }

        public async Task<IList<educateracompanhamentomaisinovacao>> ObterTodos(int educturmapessoapropriedadeid)
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // The id becomes the relative path, so 42 is requested as "42" under the resource.
            return await GetOneAsync<List<educateracompanhamentomaisinovacao>>(
                $"{educturmapessoapropriedadeid}");
        }

        public async Task<int> Post(AcompanhamentoBovinoculturaCorteViewModel envio)
        {
            Servidor = Models.Config.Servidor;
            SetToken(Models.Config.JwtToken);

            // The view model is posted as is, with no GerarHash step, and the reply is read as an
            // int.
            return await Post<int>("", envio);
        }
    }
}
