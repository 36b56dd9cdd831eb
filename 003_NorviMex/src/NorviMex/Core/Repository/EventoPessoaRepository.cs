/*
 * Stores the people linked to a class on the device. It lists those marked as started for one
 * class and deletes several records by id in one call.
 */
using NorviMex.Core.Models;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class EventoPessoaRepository : GenericRepository<EventoPessoa>
    {
        public EventoPessoaRepository(IDatabaseHelper db) : base(db)
        {
        }
        public override SQLite.TableQuery<EventoPessoa> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<EventoPessoa>();
            }
        }

        /// <summary>
        /// Returns only the people of the given class whose isiniciado is true.
        /// </summary>
        public SQLite.TableQuery<EventoPessoa> ObterTodosAtivos(int educturmaid)
        {
            return ObterTodos().Where(c => c.educturmaid == educturmaid && c.isiniciado);
        }

        /// <summary>
        /// Calls the inherited single-id Excluir once per id, in list order. An empty list deletes
        /// nothing, and a repeated id is passed to the base delete again.
        /// </summary>
        public void Excluir(List<int> listaExcluir)
        {
            foreach (var item in listaExcluir)
            {
                base.Excluir(item);
            }
        }
    }
}
