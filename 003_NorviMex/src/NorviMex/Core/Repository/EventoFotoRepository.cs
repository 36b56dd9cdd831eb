/*
 * Stores event photos on the device. It lists an event's photos that are not yet synced and counts
 * all of its photos.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Poco;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class EventoFotoRepository : GenericRepository<EventoFoto>
    {
        public EventoFotoRepository(IDatabaseHelper db) : base(db)
        {
        }
        /// <summary>
        /// Deferred TableQuery that both methods below filter.
        /// </summary>
        public override SQLite.TableQuery<EventoFoto> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<EventoFoto>();
            }
        }

        public SQLite.TableQuery<EventoFoto> ObterTodasAsFotosSemSincronizar(int eventoid)
        {
            // Returns only the photos of this event whose issincronizado flag is false.
            return ObterTodos().Where(c => !c.issincronizado && c.eventoid == eventoid);
        }

        public int QtdeFotos (int eventoid)
        {
            // Counts every photo of the event whatever its sync state; an event with no photos
            // gives 0.
            return ObterTodos().Where(c => c.eventoid == eventoid).Count();
        }
    }
}
