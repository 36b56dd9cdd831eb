/*
 * Archives each local event that was started but never finished and whose start is at or before
 * midnight 14 days ago, saving each change through the repository.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using System;
using System.Linq;

namespace NorviMex.Core.Service.Resetar
{
    public class ArquivarEventosAntigosIniciadosENaoFinalizadosService
    {
        public void ExecutarRegra(EventoRepository eventoRepository)
        {
            var hojeMenos14dias = DateTime.Today.AddDays(-14);

            var lista = eventoRepository.ObterTodos()
                        .Where(c => c.isiniciado && !c.isfinalizado)
                        .Where(c => c.datainicio <= hojeMenos14dias)
                        .ToList();

            foreach (var item in lista)
            {
                item.isarquivado = true;
                eventoRepository.Alterar(item);
            }

        }
    }
}
