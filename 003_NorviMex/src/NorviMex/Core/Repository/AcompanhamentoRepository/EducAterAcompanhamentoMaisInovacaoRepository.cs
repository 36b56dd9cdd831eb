/*
 * Reads acompanhamento header rows from the local SQLite store, with filters for one user's rows
 * that are waiting to sync and rows already synced.
 */
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System.Linq;

namespace NorviMex.Core.Repository.AcompanhamentoRepository
{
    public class EducAterAcompanhamentoMaisInovacaoRepository : GenericRepository<educateracompanhamentomaisinovacao>
    {
        public EducAterAcompanhamentoMaisInovacaoRepository(IDatabaseHelper db) : base(db)
        {
        }

        public override SQLite.TableQuery<educateracompanhamentomaisinovacao> ObterTodos()
        {
            // The lock only covers building the TableQuery. The query is deferred and runs when it
            // is enumerated, which happens outside this lock.
            lock (locker)
                return Contexto.Table<educateracompanhamentomaisinovacao>();
        }

        internal SQLite.TableQuery<educateracompanhamentomaisinovacao> ObterTodosPendentesParaSincronizar(int usuarioId)
        {
            // Where on a TableQuery becomes a SQL WHERE clause and stays deferred, so callers can
            // keep composing it before it runs.
            return ObterTodos().Where(c => c.usuarioid == usuarioId && c.ispendenteparasincronizar);
        }

        public SQLite.TableQuery<educateracompanhamentomaisinovacao> ObterTodosSincronizados(int usuarioid)
        {
            // Both flags are required: a row marked as synced that is still pending is left out.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.ispendenteparasincronizar == false && c.issincronizado == true);
        }

    }

}
