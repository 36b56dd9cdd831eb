using GARSAREL.Framework.XamarinSqLite.Repository;
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// All rows with their [Ignore] header navigation filled (sqlite-net never loads it), so
        /// they can be filtered and sorted by the header's fields in memory. A row without a
        /// header is left out.
        /// </summary>
        public List<educateracompanhamentomaisinovacaoproduto> ObterTodosComAcompanhamento()
        {
            lock (locker)
                return Contexto.Table<educateracompanhamentomaisinovacaoproduto>().ToList()
                    .Join(Contexto.Table<educateracompanhamentomaisinovacao>().ToList(), p => p.acompbovcorteid, c => c.acompbovcorteid, (p, c) => { p.educateracompanhamentomaisinovacao = c; return p; })
                    .ToList();
        }

    }

}
