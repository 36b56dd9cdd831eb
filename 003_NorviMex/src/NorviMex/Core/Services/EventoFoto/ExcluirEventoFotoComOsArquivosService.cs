/*
 * Deletes event photos both as files on disk and as rows in the local photo table, by photo id, by
 * row, or for all the photos of one event.
 */
using System.IO;
using System.Linq;
using NorviMex.Core.Repository;

namespace NorviMex.Core.Services.EventoFoto
{
    public class ExcluirEventoFotoComOsArquivosService
    {
        private readonly EventoFotoRepository _eventoFotosRepository;

        public ExcluirEventoFotoComOsArquivosService(EventoFotoRepository eventoFotosRepository)
        {
            _eventoFotosRepository = eventoFotosRepository;
        }

        public void Excluir(int eventofotoid)
        {
            // Single throws if no row, or more than one row, has this id.
            Excluir(
                _eventoFotosRepository.ObterTodos()
                    .Where(c => c.eventofotoid == eventofotoid)
                    .Single()
            );
        }

        public void Excluir(Models.EventoFoto item)
        {
            // The file is deleted first, so if File.Delete throws, the row is kept. A file that
            // does not exist does not make it throw, and the row is still removed.
            File.Delete(item.caminhofoto);
            _eventoFotosRepository.Excluir(item.eventofotoid);
        }

        public void ExcluirTodasAsFotosPorEventoId(int eventoid)
        {
            // ToList fixes the set of rows before any deletion, so removing rows does not disturb
            // the sequence being iterated.
            var fotos = _eventoFotosRepository.ObterTodos()
                .Where(c => c.eventoid == eventoid)
                .ToList();

            foreach (var foto in fotos)
            {
                Excluir(foto);
            }
        }
    }
}
