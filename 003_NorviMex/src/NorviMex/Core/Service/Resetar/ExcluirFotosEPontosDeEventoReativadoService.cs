/*
 * For the events the repository returns for this user, deletes each event's photo files and photo
 * rows, then its point registration rows. The user id is fixed at construction and passed to the
 * event query, while the three repositories are supplied on each call.
 */
using NorviMex.Core.Repository;
using System.IO;

namespace NorviMex.Core.Service.Resetar
{
    public class ExcluirFotosEPontosDeEventoReativadoService
    {
        private readonly int _usuarioid;
        public ExcluirFotosEPontosDeEventoReativadoService(int usuarioid)
        {
            _usuarioid = usuarioid;
        }

        public void ExecutarRegra(EventoRepository eventoRepository, EventoFotoRepository eventoFotoRepository, EventoRegistroRepository eventoRegistroRepository)
        {
            var listaEventoativodos = eventoRepository.ObterTodosEventoPocoParaResetarFotosECheckin(_usuarioid);

            foreach (var item in listaEventoativodos)
            {
                var lista = eventoFotoRepository.ObterTodos().Where(c => c.eventoid == item.eventoid);

                foreach (var fotoItem in lista)
                {
                    // A file is deleted only if it is present, and the photo row is removed either
                    // way.
                    if (File.Exists(fotoItem.caminhofoto))
                    {
                        File.Delete(fotoItem.caminhofoto);
                    }

                    eventoFotoRepository.Excluir(fotoItem.eventofotoid);
                }

                var listaEventoregistros = eventoRegistroRepository.ObterTodos().Where(c => c.eventoid == item.eventoid);
                foreach (var eventoregistrosItem in listaEventoregistros)
                {
                    // Registration rows are removed only after all of the event's photos, so an
                    // exception during photo cleanup leaves its registrations untouched.
                    eventoRegistroRepository.Excluir(eventoregistrosItem.eventoregistroid);
                }
            }
        }
    }
}
