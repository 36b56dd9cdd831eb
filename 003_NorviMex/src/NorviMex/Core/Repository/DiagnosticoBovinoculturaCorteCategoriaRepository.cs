/*
 * Gives locked access to the category rows of beef cattle diagnostics.
 * DiagnosticoBovinoculturaCorteRepository seeds these rows with eight labels in Iniciar and
 * replaces them wholesale in Importar.
 */
using NorviMex.Core.Models;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoBovinoculturaCorteCategoriaRepository : GenericRepository<educturmadiagnosticobovinoculturacortecategoria>
    {
        public DiagnosticoBovinoculturaCorteCategoriaRepository(IDatabaseHelper db) : base(db)
        {
        }

        public override TableQuery<educturmadiagnosticobovinoculturacortecategoria> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticobovinoculturacortecategoria>();
            }
        }
    }
}
