/*
 * Uploads an event's unsynced photos one at a time and records each outcome locally. The
 * constructor captures the photo list once, and SincronizarDiagnosticos walks it, saving every
 * photo back through the repository. It then raises SincronizacaoFinalizada with true only when no
 * upload failed.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma;
using BraviTro.ModelData.DTO;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Services.Evento
{
    public class EnviarFotosParaServidorService : IEnviarDiagnosticoService
    {
        private readonly EventoFotoRepository _eventoFotoRepository;
        private readonly EducRelatorioEducadorFotoRestfulService _educRelatorioEducadorFotoService;
        private readonly NorviMex.Core.Models.Evento _evento;
        private readonly int usuarioid;
        private readonly string diretorioarquivos;

        /// <summary>
        /// Fixed when the service is built; photos added later are not picked up by this instance.
        /// </summary>
        internal System.Collections.Generic.List<Models.EventoFoto> ListaFotosParaSincronizar { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;
        public bool IsPossuiErroNaSincronizacao { get; private set; }

        public EnviarFotosParaServidorService(EventoFotoRepository eventoFotoRepository,
            EducRelatorioEducadorFotoRestfulService educRelatorioEducadorFotoService,
            NorviMex.Core.Models.Evento evento,
            int usuarioid,
            string diretorioarquivos)
        {
            _eventoFotoRepository = eventoFotoRepository;
            _educRelatorioEducadorFotoService = educRelatorioEducadorFotoService;
            _evento = evento;
            this.usuarioid = usuarioid;
            this.diretorioarquivos = diretorioarquivos;
            ListaFotosParaSincronizar = eventoFotoRepository.ObterTodasAsFotosSemSincronizar(evento.eventoid).ToList();
        }

        public async Task SincronizarDiagnosticos()
        {
            // Reset so a repeated call reports only its own run.
            IsPossuiErroNaSincronizacao = false;

            if (ListaFotosParaSincronizar.Any())
            {
                foreach (var itemFotoSincronizar in ListaFotosParaSincronizar)
                {
                    var caminhofoto = itemFotoSincronizar.caminhofoto;

                    // A photo whose file no longer exists is marked synced without an upload, so
                    // it is not retried and does not count as an error.
                    if (File.Exists(caminhofoto))
                    {
                        if (await EnviarAsync(itemFotoSincronizar, usuarioid, caminhofoto))
                            itemFotoSincronizar.issincronizado = true;
                        else
                            IsPossuiErroNaSincronizacao = true;
                    }
                    else
                        itemFotoSincronizar.issincronizado = true;

                    // Saved on every pass, so confirmed, missing-file and failed photos all
                    // persist their current flag.
                    _eventoFotoRepository.Alterar(itemFotoSincronizar);
                }
            }

            // Invoke throws if no handler is subscribed, so a caller subscribes before calling
            // this. The argument is true when every photo was either sent or skipped.
            SincronizacaoFinalizada.Invoke(!IsPossuiErroNaSincronizacao);
        }

        private async Task<bool> EnviarAsync(Models.EventoFoto itemFotoSincronizar, int usuarioId, string caminhofoto)
        {
            try
            {
                // Sends the event's chave and evfcod with the photo's data, and a name cut from
                // the path after its last '/' or '\'. For example, "fotos/a\img1.jpg" gives
                // "img1.jpg".
                var retorno = await _educRelatorioEducadorFotoService.Post(
                new EducRelatorioEducadorFotoEnvioDTO
                {
                    chave = _evento.chave,
                    eventofotoid = itemFotoSincronizar.eventofotoid,
                    datahorafoto = itemFotoSincronizar.datahora,
                    nome = itemFotoSincronizar.caminhofoto.Split('/').Last().Split('\\').Last(),
                    evfcod = _evento.evfcod,
                    comentariofoto = itemFotoSincronizar.comentariofoto
                }, caminhofoto);

                itemFotoSincronizar.issincronizado = retorno.IsSucesso;

                // A failed response or any thrown exception yields false, which the caller turns
                // into an error flag.
                if (retorno == null || !retorno.IsSucesso)
                {
                    return false;
                }
            }

            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
