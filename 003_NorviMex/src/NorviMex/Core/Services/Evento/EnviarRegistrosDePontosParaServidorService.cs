/*
 * Uploads an event's unsynced point records and marks those the server confirms. The record list
 * is read once in the constructor. SincronizarDiagnosticos posts each record and lets
 * ProcessaResultado set its flag from the response. It then saves the whole list in one Alterar
 * call and raises SincronizacaoFinalizada with the overall result.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma;
using BraviTro.ModelData.DTO;
using GARSAREL.Framework.Util;
using GARSAREL.Framework.Util.Models;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Services.Evento
{
    public class EnviarRegistrosDePontosParaServidorService : IEnviarDiagnosticoService
    {
        private EventoRegistroRepository _eventoRegistroRepository;
        private readonly EducRelatorioEducadorRegistroRestfulService _educRelatorioEducadoRegistroService;
        private readonly NorviMex.Core.Models.Evento _evento;

        /// <summary>
        /// Loaded once at construction with the event's unsynced records.
        /// </summary>
        public System.Collections.Generic.List<EventoRegistro> ListaRegistrosParaSincronizar
        {
            get;
        }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;
        public bool IsPossuiErroNaSincronizacao { get; private set; }

        public EnviarRegistrosDePontosParaServidorService(
            EventoRegistroRepository eventoRegistroRepository,
            EducRelatorioEducadorRegistroRestfulService educRelatorioEducadoRegistroService,
            NorviMex.Core.Models.Evento evento)
        {
            _eventoRegistroRepository = eventoRegistroRepository;
            _educRelatorioEducadoRegistroService = educRelatorioEducadoRegistroService;
            _evento = evento;
            ListaRegistrosParaSincronizar = eventoRegistroRepository.ObterTodosSemSincronizar(evento.eventoid);
        }

        public async Task SincronizarDiagnosticos()
        {
            // Reset so each run reports only its own failures.
            IsPossuiErroNaSincronizacao = false;

            if (ListaRegistrosParaSincronizar.Any())
            {
                foreach (var itemRegistro in ListaRegistrosParaSincronizar)
                {
                    // A true result only means the call did not throw. issincronizado is set
                    // only by ProcessaResultado when the server confirms the record.
                    if (!await EnviarAsync(itemRegistro) || !itemRegistro.issincronizado)
                        IsPossuiErroNaSincronizacao = true;
                }

                // Written once after the loop, so every record, confirmed or not, is saved
                // together; nothing is saved when the list is empty.
                _eventoRegistroRepository.Alterar(ListaRegistrosParaSincronizar);
            }

            // Invoke throws if no handler is subscribed. The argument is true only when every
            // record was confirmed.
            SincronizacaoFinalizada.Invoke(!IsPossuiErroNaSincronizacao);
        }

        private async Task<bool> EnviarAsync(EventoRegistro itemRegistro)
        {
            try
            {
                // The post carries the record's position, GPS data, cancellation details and log,
                // together with the event's evfcod and chave.
                var retornoGenerico = await _educRelatorioEducadoRegistroService.Post(new EducRelatorioEducadorRegistroEnvioDTO
                {
                    eventoregistroid = itemRegistro.eventoregistroid,
                    latitude = itemRegistro.latitude,
                    longitude = itemRegistro.longitude,
                    datahoraregistro = itemRegistro.datahoraregistro,
                    tiporegistro = itemRegistro.tiporegistro,
                    evfcod = _evento.evfcod,
                    chave = _evento.chave,
                    isregistroativo = itemRegistro.IsRegistroAtivo,
                    motivocancelamento = itemRegistro.motivocancelamento,
                    altitude =itemRegistro.altitude,
                    datagps = itemRegistro.datagps,
                    isfrommockprovider = itemRegistro.isfrommockprovider,
                    logjson = itemRegistro.logjson
                });

                // Any exception here is caught and returns false. This includes the one a null
                // response causes inside ProcessaResultado.
                ProcessaResultado(itemRegistro, retornoGenerico);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void ProcessaResultado(EventoRegistro itemRegistro, EducRelatorioEducadorRegistroRetornoDTO rest)
        {
            // Confirmation matches the event's chave, not the record id. If the returned keys
            // include that chave, the record is marked synced; otherwise its flag stays false and
            // the caller counts it as an error. A null chaves list throws.
            if (rest.chaves.Contains(_evento.chave))
            {
                itemRegistro.issincronizado = true;
            }
        }

    }
}
