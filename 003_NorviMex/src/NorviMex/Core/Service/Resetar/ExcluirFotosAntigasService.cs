/*
 * Deletes photo files from storage. Photos over a month old are removed once synchronized, and
 * photos over two months old are removed whether synchronized or not. Only the files are deleted;
 * the photo rows stay in the repository.
 */
using NorviMex.Core.Repository;
using System;
using System.IO;
using System.Linq;

namespace NorviMex.Core.Service.Resetar
{
    public class ExcluirFotosAntigasService
    {
        public void ExecutarRegra(EventoFotoRepository eventoFotoRepository)
        {
            try
            {
                var mesanterior = DateTime.Today.AddMonths(-1);
                var menos2meses = DateTime.Today.AddMonths(-2);

                var lista = eventoFotoRepository.ObterTodos().Where(c => c.datahora <= mesanterior && (c.issincronizado || c.datahora <= menos2meses)).ToList();

                foreach (var item in lista)
                {
                    // An exception on any file ends the loop and leaves the remaining files in
                    // place.
                    File.Delete(item.caminhofoto);
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
