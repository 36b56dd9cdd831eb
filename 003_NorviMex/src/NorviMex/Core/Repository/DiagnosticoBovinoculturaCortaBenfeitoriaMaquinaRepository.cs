/*
 * Gives access to the rows of buildings and machines attached to beef cattle diagnostics. The tipo
 * column splits these rows into the two kinds. DiagnosticoBovinoculturaCorteRepository uses this
 * class to clear and refill one diagnostic's rows during import.
 */
using NorviMex.Core.Models;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository : GenericRepository<educturmadiagnosticobovinoculturacortebenfeitoriamaquina>
    {
        public DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository(IDatabaseHelper db) : base(db)
        {
        }

        public override TableQuery<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticobovinoculturacortebenfeitoriamaquina>();
            }
        }

        public TableQuery<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> ObterTodosBenfeitorias()
        {
            // These two queries read the table directly and do not filter by diagnosticocorteid,
            // so they return matching rows of every diagnostic. A row whose tipo is neither string
            // appears in neither list.
            return Contexto.Table<educturmadiagnosticobovinoculturacortebenfeitoriamaquina>().Where(c => c.tipo == "benfeitoria");
        }

        public TableQuery<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> ObterTodosMaquinas()
        {
            return Contexto.Table<educturmadiagnosticobovinoculturacortebenfeitoriamaquina>().Where(c => c.tipo == "maquinaequipamento");
        }
    }
}
