/*
 * Stores agroindustry diagnostics in the local SQLite table. Iniciar creates an empty row for one
 * property enrollment and user, the two query methods select one user's rows by their sync flags,
 * and Importar writes a server copy over an existing local row after running its validation
 * service.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoAgroindustriaRepository : GenericRepository<educturmadiagnosticoagroindustria>
    {
        public DiagnosticoAgroindustriaRepository(IDatabaseHelper db) : base(db)
        {
        }

        public override TableQuery<educturmadiagnosticoagroindustria> ObterTodos()
        {
            // The lock only covers creating the query object. Rows are read later, when the caller
            // enumerates the returned TableQuery.
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticoagroindustria>();
            }
        }

        /// <summary>
        /// Inserts a row that holds only the two given ids, with every other field left at its
        /// default, and returns the same object that was passed to Incluir.
        /// </summary>
        public educturmadiagnosticoagroindustria Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnosticoBovinocultura = new educturmadiagnosticoagroindustria
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };

            Incluir(diagnosticoBovinocultura);

            return diagnosticoBovinocultura;
        }

        public TableQuery<educturmadiagnosticoagroindustria> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            // A row counts as pending only when all three flags agree: iseditando true,
            // isfinalizado true and issincronizado false. A finished row with iseditando false is
            // not returned.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando == true && c.isfinalizado == true && c.issincronizado == false);
        }

        public TableQuery<educturmadiagnosticoagroindustria> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado == true && c.issincronizado == true);
        }

        /// <summary>
        /// The id and usuarioid are overwritten before validation and Alterar, so the update
        /// targets local row iddodiagnostico under usuarioId, whatever ids the server object
        /// carried.
        /// </summary>
        public void Importar(educturmadiagnosticoagroindustria diagnosticoApi, int iddodiagnostico, int usuarioId)
        {
            diagnosticoApi.diagnosticoagroindustriaid = iddodiagnostico;
            diagnosticoApi.usuarioid = usuarioId;

            new DiagnosticoAgroindustriaValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);
        }
    }
}
