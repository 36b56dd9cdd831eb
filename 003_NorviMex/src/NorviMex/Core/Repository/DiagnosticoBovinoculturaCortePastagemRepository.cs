/*
 * Gives locked access to the pasture rows of beef cattle diagnostics.
 * DiagnosticoBovinoculturaCorteRepository deletes a diagnostic's rows here and inserts the
 * server's during Importar, while Iniciar creates none.
 */
using NorviMex.Core.Models;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoBovinoculturaCortePastagemRepository : GenericRepository<educturmadiagnosticobovinoculturacortepastagem>
    {
        public DiagnosticoBovinoculturaCortePastagemRepository(IDatabaseHelper db) : base(db)
        {
        }

        public override TableQuery<educturmadiagnosticobovinoculturacortepastagem> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticobovinoculturacortepastagem>();
            }
        }
    }
}
