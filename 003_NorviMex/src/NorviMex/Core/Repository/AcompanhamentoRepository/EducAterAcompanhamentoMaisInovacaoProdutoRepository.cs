using GARSAREL.Framework.XamarinSqLite.Repository;
using NorviMex.Core.Models.Sqlite.Acompanhamento;

namespace NorviMex.Core.Repository.AcompanhamentoRepository
{
    public class EducAterAcompanhamentoMaisInovacaoProdutoRepository : GenericRepository<educateracompanhamentomaisinovacaoproduto>
    {
        public EducAterAcompanhamentoMaisInovacaoProdutoRepository(IDatabaseHelper db) : base(db)
        {
        }

        /// <summary>
        /// The lock covers only the creation of the query; the returned TableQuery runs later, when
        /// it is enumerated, outside the lock.
        /// </summary>
        public override SQLite.TableQuery<educateracompanhamentomaisinovacaoproduto> ObterTodos()
        {
            lock (locker)
                return Contexto.Table<educateracompanhamentomaisinovacaoproduto>();
        }

    }

}
