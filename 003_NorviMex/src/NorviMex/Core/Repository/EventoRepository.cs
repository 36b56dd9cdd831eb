/*
 * Queries and deletes a user's events, and builds the display list of events with their counts of
 * photos and check-ins. Most readers start from ObterTodos, a deferred sqlite-net query. Some
 * filter it in SQL and return it still deferred; others load it with ToList and filter in memory.
 * ObterTodosEventoPoco counts against in-memory copies of the photo and check-in tables, and
 * ObterTodosEventoPocoParaResetarFotosECheckin narrows that result further.
 */
using NorviMex.Core.Models;
using GARSAREL.Framework.Util.Extensions;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class EventoRepository : GenericRepository<Evento>
    {
        public EventoRepository(IDatabaseHelper db) : base(db) { }

        public override SQLite.TableQuery<Evento> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<Evento>();
            }
        }

        /// <summary>
        /// FirstOrDefault runs while the lock is held and returns null when no event has that id.
        /// The lock inside ObterTodos is the same field entered again by the same thread, which a
        /// C# lock allows.
        /// </summary>
        public Evento ObterUnico(int id)
        {
            lock (locker)
            {
                return ObterTodos().FirstOrDefault(x => x.eventoid == id);
            }
        }

        internal List<Evento> ObterTodos(int usuarioid)
        {
            return ObterTodos()
                .Where(c => c.usuarioid == usuarioid)
                .ToList();
        }

        /// <summary>
        /// An event is kept when it belongs to the user, is not synced, and either started at or
        /// after midnight fourteen days before today or has a key not beginning with ETEAID. For
        /// example, on day 20 an ETEAID event starting on day 6 at 00:00 stays and one starting on
        /// day 5 is dropped. A non-ETEAID event stays whatever its start date.
        /// </summary>
        public List<Models.Poco.EventoPoco> ObterTodosEventoPoco(int usuarioid)
        {
            var hojeMenos14dias = DateTime.Today.AddDays(-14);
            // Both tables are loaded fully once, through new repositories over the same helper.
            // Each event's counts then come from scanning these lists, not from one query per
            // event.
            var eventosfotos = new EventoFotoRepository(_db).ObterTodos().ToList();
            var eventosregistros = new EventoRegistroRepository(_db).ObterTodos().ToList();

            // ToList loads every event before filtering, so StartsWith and the date test run in
            // memory. Sorting uses the stored tituloevento, while the projected title is rebuilt
            // from evfcod and cursodescricao.
            return ObterTodos().ToList()
                .Where(c => 
                    c.usuarioid == usuarioid
                    && !c.issincronizado
                    &&
                    ( c.datainicio >= hojeMenos14dias 
                        || !c.chave.StartsWith("ETEAID")
                    )
                )
                .OrderBy(c=>c.datainicio)
                .ThenBy(c=>c.evfcod)
                .ThenBy(c=>c.tituloevento)
                .ToList()
                .Select(c => new Models.Poco.EventoPoco
                {
                    chave = c.chave
                    , eventoid = c.eventoid
                    , tituloevento = c.evfcod + " - " + c.cursodescricao
                    , datainicio = c.datainicio
                    , datafim = c.datafim
                    , nomeprodutor = c.nomeprodutor
                    , localrealizacao = c.localrealizacao
                    , nomemunicipio = c.nomemunicipio
                    , tipo = c.tipo
                    , isiniciado = c.isiniciado
                    , isfinalizado = c.isfinalizado
                    , qtdefotos = eventosfotos.Count(d => d.eventoid == c.eventoid)
                    , qtdecheckin = eventosregistros.Count(d => d.eventoid == c.eventoid)
                })
                .ToList();
        }


        /// <summary>
        /// Keeps events from the list above that are neither started nor finished but already have
        /// at least one photo or check-in. The user, unsynced and fourteen-day rules of that list
        /// still apply.
        /// </summary>
        public List<Models.Poco.EventoPoco> ObterTodosEventoPocoParaResetarFotosECheckin(int usuarioid)
        {            
            return ObterTodosEventoPoco(usuarioid)
                .Where(c => c.isiniciado == false
                    && c.isfinalizado == false
                    && (c.qtdefotos > 0 || c.qtdecheckin > 0)
                )
                .ToList();
        }   

        /// <summary>
        /// Returns the user's finished, unsynced events as a deferred query, so callers can add
        /// filters before it runs.
        /// </summary>
        public SQLite.TableQuery<Evento> ObterTodosEventosPendentesParaSincronizar(int usuarioid)
        {
            return ObterTodos()
                .Where(c =>
                    c.usuarioid == usuarioid
                    && c.isfinalizado
                    && c.issincronizado == false
                );
        }

        public SQLite.TableQuery<Evento> ObterTodosEventosSincronizados(int usuarioid)
        {
            return ObterTodos()
                .Where(c =>
                    c.usuarioid == usuarioid
                    && c.isfinalizado
                    && c.issincronizado == true
                );
        }

        /// <summary>
        /// Deletes by id, one call at a time, through the inherited Excluir. An empty list does
        /// nothing, and deletions done before a failing id are not undone here.
        /// </summary>
        internal void Excluir(List<int> listaExcluir)
        {
            foreach(var id in listaExcluir)
            {
                this.Excluir(id);
            }
        }


    }
}
