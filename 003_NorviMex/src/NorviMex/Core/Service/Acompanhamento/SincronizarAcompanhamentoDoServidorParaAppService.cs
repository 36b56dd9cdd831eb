/*
 * Pulls follow-up records for one property enrollment from the server and replaces the local
 * copies. Only the beef cattle program name is handled. The service fetches through the REST
 * wrapper, deletes the enrollment's local follow-up rows and their product rows, then inserts the
 * server's records with the current user set. Both wrappers and both ids come from the
 * constructor.
 */
using NorviMex.Core.Repository;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Service.Acompanhamento
{
    public class SincronizarAcompanhamentoDoServidorParaAppService
    {
        private readonly RepositoryRestfulWrapper repositoryRestfulWrapper;
        private readonly RepositoryWrapper repositoryWrapper;
        private readonly int _usuarioId;
        private readonly int _educturmapessoapropriedadeid;

        public SincronizarAcompanhamentoDoServidorParaAppService(RepositoryRestfulWrapper repositoryRestfulWrapper, RepositoryWrapper repositoryWrapper, int usuarioId, int educturmapessoapropriedadeid)
        {
            this.repositoryRestfulWrapper = repositoryRestfulWrapper;
            this.repositoryWrapper = repositoryWrapper;
            _usuarioId = usuarioId;
            _educturmapessoapropriedadeid = educturmapessoapropriedadeid;
        }

        public async Task SincronizarAsync(string programaSelected)
        {
            // Any other program name matches no case, so the method returns without touching the
            // server or the database.
            switch (programaSelected)
            {
                case "ACOMPANHAMENTO BOVINOCULTURA DE CORTE":
                    var itens = await repositoryRestfulWrapper.AcompanhamentoBovinoculturaCorteRestfulService.ObterTodos(_educturmapessoapropriedadeid);

                    // A null result leaves local data unchanged. An empty list still passes this
                    // check, so all local rows of the enrollment are deleted and none are
                    // inserted.
                    if (itens != null)
                    {
                        // ToList reads the parent rows up front, before the loop deletes any of
                        // them. Product rows are deleted before their parent.
                        foreach (var item in repositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == _educturmapessoapropriedadeid).ToList())
                        {
                            foreach (var itemProduto in repositoryWrapper.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodos().Where(c => c.acompbovcorteid == item.acompbovcorteid))
                            {
                                repositoryWrapper.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Excluir(itemProduto.acompbovcortecategoriaid);

                            }
                            repositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.Excluir(item.acompbovcorteid);
                        }

                        // Server records are inserted as new rows after the deletions, each
                        // stamped with the current user id.
                        foreach (var item in itens)
                        {
                            item.usuarioid = _usuarioId;

                            repositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.Incluir(item);

                            foreach (var itemProduto in item.educateracompanhamentomaisinovacaoproduto)
                            {
                                // Products take acompbovcorteid from their parent after the
                                // parent's Incluir, so they link to whatever key that insert
                                // leaves on it. A null product collection makes this loop throw.
                                itemProduto.acompbovcorteid = item.acompbovcorteid;
                                repositoryWrapper.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Incluir(itemProduto);
                            }
                        }
                    }
                    break;
            }
        }
    }
}
