/*
 * Stores and queries the check-in records of events. Each record keeps an event id, when and where
 * it was taken, the GPS details passed in and a JSON log of the point. ObterTodos gives a deferred
 * sqlite-net query, and the other readers narrow it by event id.
 */
using NorviMex.Core.Models;
using GARSAREL.Framework.Util.Extensions;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class EventoRegistroRepository : GenericRepository<EventoRegistro>
    {
        public EventoRegistroRepository(IDatabaseHelper db) : base(db) { }

        /// <summary>
        /// The lock covers only creating the query object. The rows are read later, when a caller
        /// enumerates it, outside the lock.
        /// </summary>
        public override SQLite.TableQuery<EventoRegistro> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<EventoRegistro>();
            }
        }

        public List<EventoRegistro> ObterTodosAtivos(int eventoid)
        {
            // The eventoid test runs inside the database query. ToList then loads those rows, and
            // IsRegistroAtivo is checked in memory on the loaded objects.
            return ObterTodos().Where(c => c.eventoid == eventoid).ToList()
                .Where(c => c.IsRegistroAtivo)
                .ToList();
        }

        public List<EventoRegistro> ObterTodosSemSincronizar(int eventoid)
        {
            return ObterTodos()
                .Where(c => c.issincronizado == false && c.eventoid == eventoid)
                .ToList();
        }

        public void Incluir(
            Evento evento
            , double latitude
            , double longitude
            , string situacaoEventoAtual
            , int usuarioId
            , bool? isFromMockProvider
            , DateTime? datagps
            , double? altitude
            , Models.DTO.LogPontoDTO logPontoDTO
            )
        {
            // The timestamp is taken at insert time. Coordinates are stored as text through
            // double.ToString() with the current culture, and every new record starts with
            // isregistroativo true. evento is dereferenced directly, so callers must pass one.
            base.Incluir(
                new Models.EventoRegistro
                {
                    eventoid = evento.eventoid
                    , tipo = evento.tipo
                    , datahoraregistro = CrossPlatformDateTimeExtensions.Now
                    , latitude = latitude.ToString()
                    , longitude = longitude.ToString()
                    , tiporegistro = situacaoEventoAtual
                    , usuarioid = usuarioId
                    , isregistroativo = true
                    , isfrommockprovider = isFromMockProvider
                    , datagps = datagps
                    , altitude = altitude
                    , logjson = logPontoDTO.ToJson()
                });            
        }

    }
}
