using NorviMex.Core.Repository;
using BraviTro.ModelData.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Services.Evento
{
    /// <summary>
    /// Merges the server's event list into local events, matching them by chave. New events are
    /// inserted, matched ones are updated, and unstarted events missing from the server are
    /// deleted.
    /// </summary>
    public class EventoSincronizarDoServidorParaAppService
    {
        private readonly List<NorviMex.Core.Models.Evento> _eventosAtivosNoSqLite;
        private readonly IList<EventoDTO> _listaEventosDoRestful;
        private readonly int _usuarioid;

        private EventoRepository _eventoRepository;

        /// <summary>
        /// Loads the user's local events and keeps the repository for writing. The other
        /// constructor leaves the repository null, so Salvar can only compute the lists and its
        /// writes fail.
        /// </summary>
        public EventoSincronizarDoServidorParaAppService(
           EventoRepository eventoRepository,
           IList<EventoDTO> listaEventosDoRestful,
          int usuarioid)
           : this(
            eventoRepository.ObterTodos(usuarioid).ToList(),
            listaEventosDoRestful,
            usuarioid)
        {
            _eventoRepository = eventoRepository;
        }

        public EventoSincronizarDoServidorParaAppService(
            List<NorviMex.Core.Models.Evento> eventosAtivosNaoSincronizadosNoSqLite,
            IList<EventoDTO> listaEventosDoRestful,
            int usuarioid)
        {
            _eventosAtivosNoSqLite = eventosAtivosNaoSincronizadosNoSqLite;
            _listaEventosDoRestful = listaEventosDoRestful;
            _usuarioid = usuarioid;
        }

        private List<NorviMex.Core.Models.Evento> MontarListaDeNovosEventos()
        {
            // Server events whose chave has no local match become new local events owned by this
            // user.
            return _listaEventosDoRestful.Where(c => !_eventosAtivosNoSqLite.Any(x => x.chave == c.chave)).Select(c =>
                new NorviMex.Core.Models.Evento(c, _usuarioid)).ToList();
        }

        private List<int> MontaListaParaExclusaoQuandoNaoExisteMaisNoRestEQueNaoComecaram()
        {
            // Only events that were never started are deleted. Started ones stay even when the
            // server no longer lists them.
            return _eventosAtivosNoSqLite
              .Where(c => c.isiniciado == false && !_listaEventosDoRestful.Any(d => d.chave == c.chave))
              .Select(c => c.eventoid).ToList();
        }

        System.Collections.Generic.List<NorviMex.Core.Models.Evento> ListaParaAtualizar()
        {
            var ListaParaAtualizar = _eventosAtivosNoSqLite
              .Where(c => _listaEventosDoRestful.Any(d => d.chave == c.chave)).ToList();

            foreach (var item in ListaParaAtualizar)
            {
                // Single throws if the server sends two events with the same chave. That exception
                // skips every update and makes Salvar return false.
                var eventoDTO = _listaEventosDoRestful.Where(c => c.chave == item.chave).Single();
                item.Atualizar(eventoDTO, _usuarioid);

                // An event that was already synced and is not archived is reset to not started,
                // not finished and not synced, so it can be worked again.
                if (item.issincronizado && item.isarquivado == false)
                {
                    item.isiniciado = false;
                    item.isfinalizado = false;
                    item.issincronizado = false;
                }
            }

            return ListaParaAtualizar;
        }

        void SalvarNovos()
        {
            try
            {
                var listaNovosEventos = MontarListaDeNovosEventos();

                if (listaNovosEventos.Any())
                {
                    _eventoRepository.Incluir(listaNovosEventos);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        void ExcluirQuandoNaoExisteMaisNoRestEQueNaoComecaram()
        {
            try
            {
                var listaExcluir = MontaListaParaExclusaoQuandoNaoExisteMaisNoRestEQueNaoComecaram();

                if (listaExcluir.Any())
                {
                    _eventoRepository.Excluir(listaExcluir);
                }
            }
            catch (Exception)
            {

            }
        }

        void AtualizarAtivos()
        {
            try
            {
                var listaAtualizar = ListaParaAtualizar();
                if (listaAtualizar.Any())
                {
                    _eventoRepository.Alterar(listaAtualizar);

                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// The order is insert, delete, then update, and each step is computed from the list loaded
        /// at construction. The delete step swallows its own errors; a failed insert or update makes
        /// this return false. A null server list changes nothing.
        /// </summary>
        public bool Salvar()
        {
            try
            {
                if (_listaEventosDoRestful != null)
                {
                    SalvarNovos();
                    ExcluirQuandoNaoExisteMaisNoRestEQueNaoComecaram();
                    AtualizarAtivos();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
