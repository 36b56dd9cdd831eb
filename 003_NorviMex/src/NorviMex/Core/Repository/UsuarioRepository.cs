/*
 * Gives access to the Usuario table by overriding ObterTodos to return a deferred sqlite-net query
 * created under the inherited lock; all other operations come from GenericRepository.
 */
using NorviMex.Core.Models;
using GARSAREL.Framework.XamarinSqLite.Interface;
using GARSAREL.Framework.XamarinSqLite.Repository;

namespace NorviMex.Core.Repository
{
    public class UsuarioRepository : GenericRepository<Usuario>
    {
        public UsuarioRepository(IDatabaseHelper db) : base(db) { }

        public override SQLite.TableQuery<Usuario> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<Usuario>();
            }

        }
    }
}
